/*
 * Combines an SLNrControl with an action button and keeps the button's Enabled state in step with
 * whether the entered number is valid, unless ValidateSLNr is turned off. The validity events, the
 * click event and the query methods pass straight through to the inner control or the button, so
 * the number and its validity live there and not here. The IconType setter switches the whole
 * control between a 22-high text-only layout and a 26-high layout with an image above the button
 * text.
 */
using System;
using System.Drawing;
using PelnoTia.Properties;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using static PelnoTia.IDTypeValidation;

namespace PelnoTia
{
    [DefaultEvent("ActionButtonClick")]
    [DefaultProperty("ActionButtonName")]
    public partial class SLNrAndButtonControl : UserControl
    {
        /// <summary>
        /// Decides whether the button follows validity. The constructor tests this initial value of
        /// true, so a new control always starts with its button disabled.
        /// </summary>
        private bool validateSLNr = true;

        private EActionButtonIconType actionButtonIconType;

        // IconType properties
        private readonly Size sizeFormWithoutIcon = new Size(182, 22);
        /// <summary>
        /// With an icon only the height grows, from 22 to 26, giving room for an image above the
        /// text. The width stays 182 in both layouts.
        /// </summary>
        private readonly Size sizeFormWithIcon = new Size(182, 26);

        private readonly Size sizeButtonWithoutIcon = new Size(75, 22);
        private readonly Size sizeButtonWithIcon = new Size(75, 26);

        /// <summary>
        /// Offset that centres the 22-high inner control in the 26-high icon layout: (26 - 22) / 2
        /// = 2.
        /// </summary>
        private readonly int topSLNrControlWithIcon = 2;

        public enum EActionButtonIconType
        {
            None,
            Search,
            Open
        };

        public SLNrAndButtonControl()
        {
            // InitializeComponent must run first. The add accessors of InputChangedToValid and
            // InputChangedToInvalid reach through slNrControl, which is null until it is created
            // there.
            InitializeComponent();

            // Subscribing through this control's own events passes the handlers on to slNrControl
            // and then to its text box, so validity changes there re-evaluate the button.
            InputChangedToValid += new EventHandler(SLNrAndButtonControl_InputChangedToValid);
            InputChangedToInvalid += new EventHandler(SLNrAndButtonControl_InputChangedToInvalid);

            if (validateSLNr == true)
            {
                buttonAction.Enabled = false; // initial state if there is nothing in the spsecified template, and SLNrControl must manage that
            }

        }

        void SLNrAndButtonControl_InputChangedToValid(object sender, EventArgs e)
        {
            UpdateActionButtonStatus();
        }

        void SLNrAndButtonControl_InputChangedToInvalid(object sender, EventArgs e)
        {
            UpdateActionButtonStatus();
        }


        /// <summary>
        /// The one place that sets the button's Enabled state. It is called from both validity
        /// events and from the SLNrType and ValidateSLNr setters. With validation off, the button
        /// is enabled whatever the text holds.
        /// </summary>
        private void UpdateActionButtonStatus()
        {
            if (validateSLNr == false)
            {
                buttonAction.Enabled = true;
            }
            else
            {
                // Validity is read fresh from the inner control on every call; nothing is cached
                // here.
                if (slNrControl.IsValidSLNr() == true)
                {
                    buttonAction.Enabled = true;
                }
                else
                {
                    buttonAction.Enabled = false;
                }
            }
        }

        // public properties

        [Category("Ixrano Labs")]
        [Description("The assembly version of the control.")]
        public string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }


        [Category("Ixrano Labs")]
        [Description("The text that is displayed on the action button.")]
        [DefaultValue("Action")]
        public string ActionButtonName
        {
            get
            {
                return buttonAction.Text;
            }
            set
            {
                buttonAction.Text = value;
            }
        }

        [Category("Ixrano Labs")]
        [Description("The number type. If ValidateSLNr is true it only contains a value if the specified nr in the textbox is valid according to the selecxted format")]
        [DefaultValue(IDTypeValidation.EIDType.All)]
        [ReadOnly(false)]
        public IDTypeValidation.EIDType SLNrType
        {
            get
            {
                return slNrControl.SLNrType;
            }
            set
            {
                slNrControl.SLNrType = value;
                // Changing the type can make the current text valid or invalid without a
                // keystroke, so the button is refreshed at once.
                UpdateActionButtonStatus();
            }
        }

        [Category("Ixrano Labs")]
        [Description("The number itself. If ValidateSLNr is true it only contains a value if the specified number type in the textbox is valid.")]
        [ReadOnly(true)]
        public string SLNr
        {
            get
            {
                return slNrControl.SLNr;
            }
        }


        [Category("Ixrano Labs")]
        [Description("Disables the action button when the Cpr.nr format is invalid.")]
        [DefaultValue(true)]
        [ReadOnly(false)]
        public bool ValidateSLNr
        {
            get { return validateSLNr; }
            set
            {
                validateSLNr = value;
                // Turning validation off enables the button immediately. Turning it on disables
                // the button again if the current text is not valid.
                UpdateActionButtonStatus();
            }
        }

        [Category("Ixrano Labs")]
        [Browsable(true)]
        [Description("Occurs when the action button is clicked.")]
        public event EventHandler ActionButtonClick
        {
            // Handlers attach straight to the button's Click, so the sender is the button, and
            // removal needs the same delegate that was added.
            add { buttonAction.Click += value; }
            remove { buttonAction.Click -= value; }
        }

        [Category("Ixrano Labs")]
        [Browsable(true)]
        [Description("Occurs when the input is becoming valid.")]
        public event EventHandler InputChangedToValid
        {
            // Passed on to slNrControl and then to its text box. The constructor's own handlers
            // take this same path.
            add { slNrControl.InputChangedToValid += value; }
            remove { slNrControl.InputChangedToValid -= value; }
        }

        [Category("Ixrano Labs")]
        [Browsable(true)]
        [Description("Occurs when the input is becoming invalid.")]
        public event EventHandler InputChangedToInvalid
        {
            add { slNrControl.InputChangedToInvalid += value; }
            remove { slNrControl.InputChangedToInvalid -= value; }
        }

        public bool IsEmpty()
        {
            return slNrControl.IsEmpty();
        }

        /// <summary>
        /// Gives the same result as IsValidSLNr on the inner control.
        /// </summary>
        public bool IsValidCprNr()
        {
            return slNrControl.IsValidSLNr();
        }

        public bool IdentifyIDType(EIDType idType)
        {
            return slNrControl.IdentifyIDType(idType);
        }

        public EIDType IdentifyIDType()
        {
            return slNrControl.IdentifyIDType();
        }

        [Category("Ixrano Labs")]
        [Description("The action button icon type.")]
        [DefaultValue(EActionButtonIconType.None)]
        [ReadOnly(false)]
        public EActionButtonIconType IconType
        {
            get
            {
                return actionButtonIconType;
            }
            set
            {
                actionButtonIconType = value;

                // Any value other than None takes the larger layout, including a value that has no
                // case in GetActionButtonIcon; such a value gets no image.
                if (actionButtonIconType != EActionButtonIconType.None)
                {
                    this.MaximumSize = sizeFormWithIcon;
                    this.MinimumSize = sizeFormWithIcon;
                    // Size is assigned after both limits; assigning it first would clamp it to the
                    // old 22-pixel maximum.
                    this.Size = sizeFormWithIcon;

                    buttonAction.MaximumSize = sizeButtonWithIcon;
                    buttonAction.MinimumSize = sizeButtonWithIcon;
                    buttonAction.Size = sizeButtonWithIcon;
                    // Only the inner control's top changes. Its height stays 22, so the offset of
                    // 2 centres it vertically.
                    slNrControl.Top = topSLNrControlWithIcon; // position > size is calculated by the framework

                    buttonAction.Image = GetActionButtonIcon(actionButtonIconType);

                    // Puts the image at top centre above the text and pushes the text to the
                    // right.
                    buttonAction.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                    buttonAction.ImageAlign = ContentAlignment.TopCenter;
                    buttonAction.TextAlign = ContentAlignment.MiddleRight;
                }
                else
                {
                    // Clearing the image and restoring Overlay and centred text returns the button
                    // to its designer look before the sizes shrink back.
                    buttonAction.Image = null;
                    buttonAction.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
                    buttonAction.TextAlign = ContentAlignment.MiddleCenter;

                    this.MaximumSize = sizeFormWithoutIcon;
                    this.MinimumSize = sizeFormWithoutIcon;
                    this.Size = sizeFormWithoutIcon;

                    buttonAction.MaximumSize = sizeButtonWithoutIcon;
                    buttonAction.MinimumSize = sizeButtonWithoutIcon;
                    buttonAction.Size = sizeButtonWithoutIcon;
                    slNrControl.Top = 0;
                }
            }
        }

        /// <summary>
        /// Maps the icon type to a bitmap from the project resources. None and any unlisted value
        /// yield null, which leaves the button without an image.
        /// </summary>
        private Bitmap GetActionButtonIcon(EActionButtonIconType actionButtonIconType)
        {
            switch (actionButtonIconType)
            {
                case EActionButtonIconType.None:
                    return null;

                case EActionButtonIconType.Search:
                    return Resources.binoculars_16;

                case EActionButtonIconType.Open:
                    return Resources.folder_search_16;

                default:
                    return null;
            }
        }

    }
}
