// Stand-in for Java.Lang of Xamarin.Android on this machine, which has no Android: just the members that tvMate calls.
namespace Java.Lang
{
	public class Object
	{
	}

	public class Class : Object
	{
		public string Name { get; private set; }

		public static Class FromType(System.Type type)
		{
			return new Class { Name = type.Namespace.ToLowerInvariant() + "." + type.Name };
		}
	}
}
