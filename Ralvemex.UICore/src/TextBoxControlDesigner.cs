/*
 * Design-time behaviour for TextBoxControl: it restricts the resize handles and adds a text
 * baseline snap line. When AutoHeight is on, only horizontal resizing is offered, because the
 * control sets its own height.
 */
using Ralvemex.UICore.Base.TextBox;

using System.Windows.Forms;
using System.Windows.Forms.Design;

internal sealed class TextBoxControlDesigner
	: ControlDesigner
{
	#region Designer Properties

	public override SelectionRules
	SelectionRules
	{
		get
		{
			// The cast assumes this designer is attached only to TextBoxControl instances, and it
			// throws for any other control.
			TextBoxControl textBox =
				(TextBoxControl)this.Control;

			if (textBox.AutoHeight) {
				return SelectionRules.Moveable |
					SelectionRules.Visible |
					SelectionRules.LeftSizeable |
					SelectionRules.RightSizeable;
			} else {
				return SelectionRules.Moveable |
					SelectionRules.Visible |
					SelectionRules.TopSizeable |
					SelectionRules.BottomSizeable |
					SelectionRules.LeftSizeable |
					SelectionRules.RightSizeable;
			}
		}
	}

	public override System.Collections.IList
	SnapLines
	{
		get
		{
			TextBoxControl textBox =
				(TextBoxControl)this.Control;

			System.Collections.IList snapLines =
				base.SnapLines;

			// A baseline snap line is added so the box can align with the text of neighbouring
			// labels. The base list may be null, in which case it is returned unchanged.
			if (snapLines != null) {
				snapLines.Add(new System.Windows.Forms.Design.Behavior.SnapLine(System.Windows.Forms.Design.Behavior.SnapLineType.Baseline, textBox.Baseline));
			}

			return snapLines;
		}
	}

	#endregion
}
