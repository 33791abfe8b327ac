using System;
using System.Collections.Generic;
	
namespace Zendenor
{
	/// <summary>
	/// Taggable component interface.
	/// </summary>
	public interface ITaggableComponent
	{
		/// <summary>
		/// Both events carry TaggableComponentArgs. To learn the outcome of a single call, read the
		/// bool that AddTag or RemoveTag returns instead of subscribing here.
		/// </summary>
		event EventHandler<TaggableComponentArgs> OnTagRemoved;
		event EventHandler<TaggableComponentArgs> OnTagAdded;

		/// <summary>
		/// Gets the tags.
		/// </summary>
		/// <value>The tags.</value>
		List<string> Tags { get; }

		/// <summary>
		/// Adds the tag to this instance.
		/// </summary>
		///<param name="tag">Tag.</param>
		/// <returns>Returns <c>true</c> if at least one tag was added, <c>false</c> otherwise.</returns>
		bool AddTag(string tag);

		/// <summary>
		/// Removes a tag from this entity.
		/// </summary>
		/// <param name="tag">Tag.</param>
		bool RemoveTag(string tag);

		/// <summary>
		/// Determines whether this instance has a given tag.
		/// </summary>
		/// <returns><c>true</c> if this instance has a given the specified tag; otherwise, <c>false</c>.</returns>
		/// <param name="tag">Tag.</param>
		bool HasTag(string tag);
	}
}
