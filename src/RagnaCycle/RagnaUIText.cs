using UnityEngine.UI;

namespace RagnaCycle
{
	/// <summary>
	/// The game's UI text.
	/// </summary>
	public class RagnaUIText : Text
	{
	}
}
