/*
 * Caption input kinds; StaffId is 4, so DropDown continues at 5 and TextBox ends at 9.
 */
namespace TalviNex {
	public enum En_UDID_CaptionType {
		ConditionalDropdown = 0,
		ConditionalTextBox = 1,
		DynamicDropdown = 2,
		Text = 3,

		StaffId = 4,
		DropDown,
		RadioButton,
		File,
		CheckBox,
		TextBox
	}
}
