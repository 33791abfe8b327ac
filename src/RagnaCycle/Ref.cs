namespace RagnaCycle
{
	/// <summary>
	/// A value passed by reference through a signal; it converts to and from its value.
	/// </summary>
	public class Ref<T>
	{
		public Ref(T value)
		{
			Value = value;
		}

		public T Value { get; set; }

		public static implicit operator T(Ref<T> reference)
		{
			return reference.Value;
		}

		public static implicit operator Ref<T>(T value)
		{
			return new Ref<T>(value);
		}
	}
}
