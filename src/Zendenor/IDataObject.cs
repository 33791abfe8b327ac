using System;
using System.Collections.Generic;
	
namespace Zendenor
{
	/// <summary>
    /// Data object interface.
	/// </summary>
	public interface IDataObject
	{
        /// <summary>
        /// Gets the data dictionary.
        /// </summary>
        /// <value>The data.</value>
        IDictionary<string, object> Data { get; }

        /// <summary>
        /// Add the specified key and value.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        IDataObject Add(string key, object value);

        /// <summary>
        /// Adds the boolean.
        /// </summary>
        /// <returns>The boolean.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
		IDataObject AddBoolean(string key, bool? value);

        /// <summary>
        /// Adds the boolean list.
        /// </summary>
        /// <returns>The boolean list.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
		IDataObject AddBooleanList(string key, List<bool> value);

        /// <summary>
        /// Adds the date.
        /// </summary>
        /// <returns>The date.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
		IDataObject AddDate(string key, DateTime value);

        /// <summary>
        /// Adds the double.
        /// </summary>
        /// <returns>The double.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
		IDataObject AddDouble(string key, double? value);

        /// <summary>
        /// Adds the float.
        /// </summary>
        /// <returns>The float.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
		IDataObject AddFloat(string key, float? value);

        /// <summary>
        /// Adds the int.
        /// </summary>
        /// <returns>The int.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        IDataObject AddInt(string key, int? value);

        /// <summary>
        /// Adds the long.
        /// </summary>
        /// <returns>The long.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        IDataObject AddLong(string key, long? value);

        /// <summary>
        /// Adds the double list.
        /// </summary>
        /// <returns>The double list.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        IDataObject AddDoubleList(string key, List<double> value);

        /// <summary>
        /// Adds the float list.
        /// </summary>
        /// <returns>The float list.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        IDataObject AddFloatList(string key, List<float> value);

        /// <summary>
        /// Adds the int list.
        /// </summary>
        /// <returns>The int list.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
		IDataObject AddIntList(string key, List<int> value);

        /// <summary>
        /// Adds the long list.
        /// </summary>
        /// <returns>The long list.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
		IDataObject AddLongList(string key, List<long> value);

        /// <summary>
        /// Adds the data object.
        /// </summary>
        /// <returns>The data object.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
		IDataObject AddDataObject(string key, IDataObject value);

        /// <summary>
        /// Adds the data object list.
        /// </summary>
        /// <returns>The data object list.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        IDataObject AddDataObjectList(string key, List<IDataObject> value);

        /// <summary>
        /// Adds the string.
        /// </summary>
        /// <returns>The string.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
		IDataObject AddString(string key, string value);

        /// <summary>
        /// Adds the string list.
        /// </summary>
        /// <returns>The string list.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
		IDataObject AddStringList(string key, List<string> value);

        /// <summary>
        /// Adds the bytes.
        /// </summary>
        /// <returns>The bytes.</returns>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        IDataObject AddBytes(string key, byte[] value);

        /// <summary>
        /// Determines whether this instance contains the specified key.
        /// </summary>
        /// <returns><c>true</c> if this instance contains the specified key; otherwise, <c>false</c>.</returns>
        /// <param name="key">Key.</param>
        bool ContainsKey(string key);

        /// <summary>
        /// Gets the boolean.
        /// </summary>
        /// <returns>The boolean.</returns>
        /// <param name="key">Key.</param>
		bool? GetBoolean(string key);

        /// <summary>
        /// Gets the boolean list.
        /// </summary>
        /// <returns>The boolean list.</returns>
        /// <param name="key">Key.</param>
        List<bool> GetBooleanList(string key);

        /// <summary>
        /// Gets the date.
        /// </summary>
        /// <returns>The date.</returns>
        /// <param name="key">Key.</param>
        DateTime? GetDate(string key);

        /// <summary>
        /// Gets the double.
        /// </summary>
        /// <returns>The double.</returns>
        /// <param name="key">Key.</param>
        double? GetDouble(string key);

        /// <summary>
        /// Gets the double list.
        /// </summary>
        /// <returns>The double list.</returns>
        /// <param name="key">Key.</param>
        List<double> GetDoubleList(string key);

        /// <summary>
        /// Gets the float.
        /// </summary>
        /// <returns>The float.</returns>
        /// <param name="key">Key.</param>
        float? GetFloat(string key);

        /// <summary>
        /// Gets the float list.
        /// </summary>
        /// <returns>The float list.</returns>
        /// <param name="key">Key.</param>
        List<float> GetFloatList(string key);

        /// <summary>
        /// Gets the int.
        /// </summary>
        /// <returns>The int.</returns>
        /// <param name="key">Key.</param>
        int? GetInt(string key);

        /// <summary>
        /// Gets the int list.
        /// </summary>
        /// <returns>The int list.</returns>
        /// <param name="key">Key.</param>
        List<int> GetIntList(string key);

        /// <summary>
        /// Gets the long.
        /// </summary>
        /// <returns>The long.</returns>
        /// <param name="key">Key.</param>
        long? GetLong(string key);

        /// <summary>
        /// Gets the long list.
        /// </summary>
        /// <returns>The long list.</returns>
        /// <param name="key">Key.</param>
        List<long> GetLongList(string key);

        /// <summary>
        /// Gets the data object.
        /// </summary>
        /// <returns>The data object.</returns>
        /// <param name="key">Key.</param>
        IDataObject GetDataObject(string key);

        /// <summary>
        /// Gets the data object list.
        /// </summary>
        /// <returns>The data object list.</returns>
        /// <param name="key">Key.</param>
        List<IDataObject> GetDataObjectList(string key);

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <returns>The string.</returns>
        /// <param name="key">Key.</param>
        string GetString(string key);

        /// <summary>
        /// Gets the string list.
        /// </summary>
        /// <returns>The string list.</returns>
        /// <param name="key">Key.</param>
        List<string> GetStringList(string key);

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        /// <returns>The bytes.</returns>
        /// <param name="key">Key.</param>
        byte[] GetBytes(string key);

        /// <summary>
        /// Remove the specified key.
        /// </summary>
        /// <param name="key">Key.</param>
        void Remove(string key);

        /// <summary>
        /// Clear data.
        /// </summary>
        void Clear();
	}
}
