namespace Zendenor {
	/// <summary>
	/// Compute operator enum.
	/// </summary>
	public enum AlterOperator {
        /// <summary>
        /// Perform an addition between the base value and the given altering value.
        /// </summary>
		Add,

        /// <summary>
        /// Perform an minus operation between base value and given altering value.
        /// </summary>
		Minus,

        /// <summary>
        /// Perform a multiplication between base value and the given altering value.
        /// </summary>
		Multiply,

        /// <summary>
        /// Add a percentage of the base value as an addition (basevalue + (basevalue / 100 * alteringValue)).
        /// </summary>
		AddPercent,

        /// <summary>
        /// Add a percentage of the base value as an minus operation  (basevalue - (basevalue / 100 * alteringValue)).
        /// </summary>
		RemovePercent
	}
}
