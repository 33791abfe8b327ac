/*
 * Events a data model raises: typed ones for add, remove and update, plus an untyped OnChanged.
 */
using System;
	
namespace Zendenor
{
	public interface IDataModelVO<T>
	{
		event EventHandler<DataModelEventArgs<T>> OnAdded;
		event EventHandler<DataModelEventArgs<T>> OnRemoved;
		event EventHandler<DataModelEventArgs<T>> OnUpdated;
		event EventHandler OnChanged;
	}
}
