using System.Windows.Forms;

namespace DashBoard
{
	/// <summary>
	/// Selects which parts of a hot-tracked item get painted.
	/// </summary>
	public enum HotTrackStyle
	{
		Both,            // Lines & Filling painted
		LinesOnly,       // Lines Only
		FillingOnly,     // Filling Only
		None,            // None
	};
}
