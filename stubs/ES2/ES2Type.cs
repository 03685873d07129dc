// Stands in for Easy Save 2's ES2Type.
using System;

public abstract class ES2Type
{
	public Type type;
	public byte key;

	public ES2Type(Type type)
	{
		this.type = type;
	}

	public abstract void Write(object data, ES2Writer writer);

	public abstract object Read(ES2Reader reader);

	public virtual void Read(ES2Reader reader, object obj)
	{
		throw new NotSupportedException("ES2: " + type + " cannot be read into an existing object");
	}
}
