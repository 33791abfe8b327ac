using UnityEngine;

namespace Zendenor {
	/// <summary>
	/// Parametrized data serializer interface.
	/// </summary>
	public interface IDataSerializer<T> {
		/// <summary>
		/// Froms the IDataObject.
		/// </summary>
		/// <returns>The I data object.</returns>
		/// <param name="data">Data.</param>
		T FromIDataObject(IDataObject data);

		/// <summary>
		/// Tos the IDataObject.
		/// </summary>
		/// <returns>The I data object.</returns>
		/// <param name="data">Data.</param>
		IDataObject ToIDataObject(T data);
	}
}
