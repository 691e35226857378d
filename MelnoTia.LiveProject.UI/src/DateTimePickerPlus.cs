using System.Windows.Forms;

namespace MelnoTia.LiveProject.UI
{
	/// <summary>
	/// The date picker of the program's forms; it is the Windows Forms DateTimePicker with its
	/// check box and calendar colours set by the form that holds it.
	/// </summary>
	public class DateTimePickerPlus : DateTimePicker
	{
	}
}
