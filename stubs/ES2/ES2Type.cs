// Stand-in for Easy Save 2's ES2Type: the writer/reader of one type. The game's ES2UserType_X classes derive from it with
// base(typeof(X)); ES2TypeManager finds every non-abstract subclass with a parameterless constructor.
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

	// Reading into an existing object: only the types that support it override this.
	public virtual void Read(ES2Reader reader, object obj)
	{
		throw new NotSupportedException("ES2: " + type + " cannot be read into an existing object");
	}
}
