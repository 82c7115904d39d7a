/*
 * Locks or unlocks a whole tree of controls. It recurses through child controls and picks, for
 * each control, how to lock it. Controls implementing I_CustomBlockableControl lock themselves.
 * Other controls are matched by runtime type against three lists, which decide whether Enabled is
 * switched off, the editor becomes read-only, or it becomes read-only with its buttons hidden.
 * BlockControl and BlockControls call each other, so a call on a form or panel reaches every
 * descendant. Any call from a thread other than the one that owns the control goes through Invoke.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;

namespace elmeTia.Controls.BaseForms.Utilities
{
    public class Cl_ControlsBlocker : I_ControlsBlocker
    {
        /// <summary>
        /// Children are processed before the control itself. A control that is in none of the lists
        /// and is not a ButtonEdit is left unchanged, but its children are still handled.
        /// </summary>
        public virtual void BlockControl(Control vrpControl, bool vrpBlock)
        {
            if (vrpControl.HasChildren)
            {
                BlockControls(vrpControl.Controls, vrpBlock);
            }
            // For I_CustomBlockableControl, only blocking calls BlockMe; passing false leaves such
            // a control as it is.
            if (vrpControl is I_CustomBlockableControl)
            {
                // sprawdzenie czy kontrolka implementuje interfejs I_CustomBlockableControl
                // w takim przypadku nie trzeba nic robic, ani sprawdzac typu kontrolki - 
                // kon\trolka i tak bdzie potrafila sie zablokowac
                
                // zabezpieczenie bo jak wieksza blokada dodana privatem to wszedzie where vrpBlock potem false
                if (vrpBlock)
                {
                    (vrpControl as I_CustomBlockableControl).BlockMe();
                }
            }
            else
            {
                // sprawdź czy kontrolka pasuje do jednego z grup
                if (vrcDisableTypes.Contains(vrpControl.GetType()))
                {
                    // ustaw na Enabled = !vrpBlock
                    if (vrpControl.InvokeRequired)
                    {
                        // Invoke runs the assignment synchronously on the control's owning thread;
                        // the else path does the same work directly.
                        vrpControl.Invoke(new System.Windows.Forms.MethodInvoker(delegate { vrpControl.Enabled = !vrpBlock; }));
                    }
                    else
                    {
                        vrpControl.Enabled = !vrpBlock;
                    }
                }
                else if (vrcReadonlyTypes.Contains(vrpControl.GetType()))
                {
                    // ustaw składowe: Properties.ReadOnly = vrpBlock
                    if (vrpControl.InvokeRequired)
                    {
                        // Any type added to vrcReadonlyTypes must derive from BaseEdit; otherwise
                        // the cast yields null and the assignment throws.
                        vrpControl.Invoke(new System.Windows.Forms.MethodInvoker(delegate { (vrpControl as BaseEdit).Properties.ReadOnly = vrpBlock; }));
                    }
                    else
                    {
                        (vrpControl as BaseEdit).Properties.ReadOnly = vrpBlock;
                    }
                }
                else if (vrcReadonlyAndButtonTypes.Contains(vrpControl.GetType()) || vrpControl is ButtonEdit)
                {
                    // ustaw składowe: Properties.ReadOnly = vrpBlock oraz Buttons.Visible = ! vrpBlock
                    if (vrpControl.InvokeRequired)
                    {
                        // Besides the exact types in the list, any control deriving from
                        // ButtonEdit takes this branch. The lists are tested in order, so a type
                        // present in vrcDisableTypes is only disabled and never arrives here.
                        vrpControl.Invoke(new System.Windows.Forms.MethodInvoker(delegate
                            {
                                (vrpControl as BaseEdit).Properties.ReadOnly = vrpBlock;
                                // na button'ach nie ma niestety funkcji Enabled..
                                foreach (EditorButton vrlItem in (vrpControl as ButtonEdit).Properties.Buttons)
                                {
                                    // Buttons are hidden rather than disabled, so unblocking makes
                                    // every button visible, including ones that were hidden before
                                    // blocking.
                                    vrlItem.Visible = !vrpBlock;
                                }
                            }));
                    }
                    else
                    {
                    (vrpControl as BaseEdit).Properties.ReadOnly = vrpBlock;
                    // na button'ach nie ma niestety funkcji Enabled..
                    foreach (EditorButton vrlItem in (vrpControl as ButtonEdit).Properties.Buttons)
                    {
                        vrlItem.Visible = !vrpBlock;
                    }
                    }
                }
            }
        }

        protected void BlockControl(Control vrpControl)
        {
            BlockControl(vrpControl, true);
        }
        protected void UnblockControl(Control vrpControl)
        {
            BlockControl(vrpControl, false);
        }

        /// <summary>
        /// Each item is passed on as a Control, so nested collections are walked depth-first
        /// through BlockControl.
        /// </summary>
        public virtual void BlockControls(Control.ControlCollection vrpControls, bool vrpBlock)
        {
            foreach (var vrlItemControl in vrpControls)
            {
                BlockControl(vrlItemControl as Control, vrpBlock);
            }
        }

        public void BlockControls(Control.ControlCollection vrpControls)
        {
            BlockControls(vrpControls, true);
        }

        public void UnblockControls(Control.ControlCollection vrpControls)
        {
            BlockControls(vrpControls, false);
        }

        #region Fileds

        /// <summary>
        /// Types are compared with GetType(), so only these exact classes match, not their
        /// subclasses.
        /// </summary>
        private List<Type> vrcDisableTypes = new List<Type>() {
            typeof(CheckEdit)
            , typeof(SimpleButton)
            , typeof(DropDownButton)
            , typeof(RadioGroup)
            , typeof(LinkLabel)
            , 
        };

        private List<Type> vrcReadonlyTypes = new List<Type>() {
            typeof(TextEdit)
            , typeof(MemoEdit)
        
        };
        /// <summary>
        /// This branch casts to ButtonEdit to reach the buttons, so a type added here needs to
        /// derive from ButtonEdit.
        /// </summary>
        private List<Type> vrcReadonlyAndButtonTypes = new List<Type>() {

            typeof(CheckEdit)
            , typeof(ComboBoxEdit)
            , typeof(CalcEdit)
            , typeof(DateEdit)
            , typeof(SpinEdit)
            , typeof(TimeEdit)
            , typeof(ButtonEdit)

        };
        #endregion
    }
}
