// Stands in for Easy Save 2's type registry.
using System;
using System.Collections.Generic;
using System.Reflection;

public static class ES2TypeManager
{
	static readonly Dictionary<Type, ES2Type> types = new Dictionary<Type, ES2Type>();
	static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();

	public static ES2Type GetES2Type(Type type)
	{
		ES2Type found;
		if (types.TryGetValue(type, out found))
			return found;

		if (type.IsEnum)
		{
			found = new ES2_Enum(type);
			types[type] = found;
			return found;
		}

		ScanNewAssemblies();
		if (types.TryGetValue(type, out found))
			return found;
		throw new NotSupportedException("ES2: no ES2Type for " + type.FullName);
	}

	static void ScanNewAssemblies()
	{
		Assembly es2Assembly = typeof(ES2Type).Assembly;
		string es2Name = es2Assembly.GetName().Name;

		foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
		{
			if (scanned.Add(assembly) == false)
				continue;
			if (assembly != es2Assembly && Array.Exists(assembly.GetReferencedAssemblies(), n => n.Name == es2Name) == false)
				continue;

			Type[] candidates;
			try { candidates = assembly.GetTypes(); }
			catch (ReflectionTypeLoadException e) { candidates = e.Types; }

			foreach (Type candidate in candidates)
			{
				if (candidate == null || candidate.IsAbstract || typeof(ES2Type).IsAssignableFrom(candidate) == false)
					continue;
				if (candidate.GetConstructor(Type.EmptyTypes) == null)
					continue;

				ES2Type instance = (ES2Type)Activator.CreateInstance(candidate);
				types[instance.type] = instance;
			}
		}
	}
}
