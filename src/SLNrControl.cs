/*
 * Wraps an SLTextBox in a user control that marks badly formatted input with an ErrorProvider.
 * Most properties, events and methods pass straight through to the text box, so the number type
 * and validity are held there and not here. The error mark changes only in the Validated handler.
 * IdentifyIDType works out the matching type by testing the text against each type itself.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using static PelnoTia.IDTypeValidation;

namespace PelnoTia
{
    public partial class SLNrControl : UserControl
    {
        /// <summary>
        /// Read only inside SLNrControl_Validated.
        /// </summary>
        private bool useErrorProvider = true;

        public SLNrControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty text counts as no error, so a blank field is never marked; only non-empty text
        /// that the text box reports as invalid gets the message. Passing an empty string to
        /// SetError removes the mark.
        /// </summary>
        private void SLNrControl_Validated(object sender, EventArgs e)
        {
            if (useErrorProvider == false)
            {
                // Returning early leaves any error mark set earlier in place.
                return;
            }

            if (this.textBoxSLNr.Text.Length == 0)
            {
                this.errorProvider1.SetError(this.textBoxSLNr, "");
            }
            else if (this.textBoxSLNr.IsValidSLNr == true)
            {
                this.errorProvider1.SetError(this.textBoxSLNr, "");
            }
            else
            {
                this.errorProvider1.SetError(this.textBoxSLNr, "Ugyldigt format.");                
            }
        }

        // public properties
        [Category("Ixrano Labs")]
        [Description("The assembly version of the control.")]
        public string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        [Category("Behavior")]
        [Description("Is control readonly?")]
        [DefaultValue(false)]
        [ReadOnly(false)]
        public bool ReadOnly
        {
            get
            {
                return textBoxSLNr.ReadOnly;
            }
            set
            {
                textBoxSLNr.ReadOnly = value;
            }
        }

        [Category("Ixrano Labs")]
        [Description("")]
        [DefaultValue(IDTypeValidation.EIDType.All)]
        [ReadOnly(false)]
        public IDTypeValidation.EIDType SLNrType
        {
            get
            {
                return textBoxSLNr.SLNrType;
            }
            set
            {
                textBoxSLNr.SLNrType = value;
            }
        }

        [Category("Ixrano Labs")]
        [Description("If set to true the SLNrControl will indicate if the value has an invalid format.")]
        [DefaultValue(true)]
        [ReadOnly(false)]
        public bool UseErrorProvider
        {
            get { return useErrorProvider; }
            set { useErrorProvider = value; }
        }

        [Category("Ixrano Labs")]
        [Description("The number. If ValidateSLNr is true it only contains a value if the specified nr in the textbox is valid according to the selecxted format")]
        [ReadOnly(true)]
        public string SLNr
        {
            get
            {
                return textBoxSLNr.SLNr;
            }
        }

        [Category("Ixrano Labs")]
        [Browsable(true)]
        [Description("Occurs when a key is released in the Cpr-nr. TextBox.")]
        public event KeyEventHandler TextBoxCprNrKeyUp
        {
            // Handlers attach to the inner text box's KeyUp, so the sender they receive is the
            // text box, not this control.
            add
            { 
                textBoxSLNr.KeyUp += value;
            }
            remove
            {
                textBoxSLNr.KeyUp -= value;
            }
        }

        [Category("Ixrano Labs")]
        [Browsable(true)]
        [Description("Occurs when the input is becoming valid.")]
        public event EventHandler InputChangedToValid
        {
            add
            {
                textBoxSLNr.InputChangedToValid += value;
            }
            remove
            {
                textBoxSLNr.InputChangedToValid -= value;
            }
        }

        [Category("Ixrano Labs")]
        [Browsable(true)]
        [Description("Occurs when the input is becoming invalid.")]
        public event EventHandler InputChangedToInvalid
        {
            add
            {
                textBoxSLNr.InputChangedToInvalid += value;
            }
            remove
            {
                textBoxSLNr.InputChangedToInvalid -= value;
            }
        }

        public bool IsEmpty()
        {
            return textBoxSLNr.IsEmpty();
        }

        /// <summary>
        /// Reads the text box's IsValidSLNr property; no validation runs here.
        /// </summary>
        public bool IsValidSLNr()
        {
            return textBoxSLNr.IsValidSLNr;
        }

        public bool IdentifyIDType(EIDType idType)
        {
            return textBoxSLNr.IdentifyIDType(idType);
        }

        /// <summary>
        /// Tests the raw Text against each EIDType except Invalid, in the order Enum.GetValues
        /// returns them (sorted by underlying value). It returns the first type that
        /// IDTypeValidation.Validate accepts, so when several types accept the text the
        /// lowest-valued one wins. Invalid comes back when none match.
        /// </summary>
        public EIDType IdentifyIDType()
        {
            foreach (EIDType idType in Enum.GetValues(typeof(EIDType)))
            {
                if (idType != EIDType.Invalid)
                {
                    if (IDTypeValidation.Validate(textBoxSLNr.Text, idType) == true)
                    {
                        return idType;
                    }
                }
            }

            return EIDType.Invalid;
        }

        /// <summary>
        /// All three overloads hand the value to the text box, which does the parsing and
        /// formatting.
        /// </summary>
        public void SetValue(string value)
        {
            textBoxSLNr.SetValue(value);
        }

        public void SetValue(int value)
        {
            textBoxSLNr.SetValue(value);
        }

        public void SetValue(double value)
        {
            textBoxSLNr.SetValue(value);
        }
    }
}
