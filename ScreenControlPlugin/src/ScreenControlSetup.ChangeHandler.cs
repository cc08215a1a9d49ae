/*
 * Hooks each TextBox, CheckBox, RadioButton, ListBox, ComboBox, NumericUpDown and TrackBar inside
 * a container, at any nesting depth, to the shared InputControl_Changed handler, and releases the
 * form's designer components on disposal. AddChangeHandler walks the control tree recursively: it
 * subscribes recognized input types to their value-change event and searches other controls for
 * children.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml.Serialization;

using Ralvemex.HDCore;

namespace ScreenControlPlugin
{
    public partial class ScreenControlSetup : Form
    {
        #region Change Handler

        /// <summary>
        /// Calling this twice on the same container subscribes the handler twice, so each change
        /// then raises InputControl_Changed twice.
        /// </summary>
        void AddChangeHandler(Control control)
        {
            foreach (Control c in control.Controls)
            {
                if (c is TextBox)
                {
                    c.TextChanged += new EventHandler(InputControl_Changed);
                }
                else if (c is CheckBox)
                {
                    ((CheckBox)c).CheckedChanged +=
                        new EventHandler(InputControl_Changed);
                }
                else if (c is RadioButton)
                {
                    ((RadioButton)c).CheckedChanged +=
                        new EventHandler(InputControl_Changed);
                }
                else if (c is ListBox)
                {
                    ((ListBox)c).SelectedIndexChanged +=
                        new EventHandler(InputControl_Changed);
                }
                else if (c is ComboBox)
                {
                    ((ComboBox)c).SelectedIndexChanged +=
                        new EventHandler(InputControl_Changed);
                }
                else if (c is NumericUpDown)
                {
                    ((NumericUpDown)c).ValueChanged +=
                        new EventHandler(InputControl_Changed);
                }
                else if (c is TrackBar)
                {
                    ((TrackBar)c).ValueChanged +=
                        new EventHandler(InputControl_Changed);
                }
                else
                {
                    // Recursion happens only for unrecognized controls such as panels, so children
                    // nested inside a recognized input type are never hooked.
                    if (c.Controls.Count > 0)
                    {
                        AddChangeHandler(c);
                    }
                }
            }
        }

        #endregion // Change Handler

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The disposing flag limits releasing components to explicit Dispose calls rather than
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs on both paths.
            base.Dispose(disposing);
        }

        #endregion // Dispose
    }
}
