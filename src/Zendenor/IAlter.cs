namespace Zendenor
{
	/// <summary>
	/// Alter owner.
	/// </summary>
	public interface IAlter
	{
		/// <summary>
		/// Gets the property.
		/// </summary>
		/// <value>The property.</value>
		AlterProperty Property{ get; }
		
		/// <summary>
		/// Gets the property identifier.
		/// </summary>
		/// <value>The property identifier.</value>
		int PropertyId{ get; }
		
		/// <summary>
		/// Gets the priority.
		/// </summary>
		/// <value>The priority.</value>
		int Priority{ get; }
		
		/// <summary>
		/// Gets the operator.
		/// </summary>
		/// <value>The operator.</value>
		AlterOperator Operator{ get; }
		
		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <value>The value.</value>
		float Value{ get; }

		/// <summary>
		/// Perform the operation to alter the base value given an <see cref="Zendenor.IAlter"/> 
		/// <see cref="Zendenor.AlterOperator"/> and its current running value.
		/// </summary>
		/// <param name="baseValue">Base value.</param>
		float Compute(float baseValue);
	}
}
