/*
 * A text box that accepts only identification numbers of the type chosen in SLNrType and checks
 * them through IDTypeValidation. Typed characters are filtered one at a time by
 * SLTextBox_KeyPress, and after each key-up, type or option change and SetValue call, the whole
 * text is validated. Validation updates SLNr and IsValidSLNr and raises the valid or invalid
 * event. Pastes by Ctrl+V or WM_PASTE are caught in WndProc and go through SetText, which puts
 * text into the box only when it validates. The static ctrlDown flag carries the Control key state
 * from one message to the next.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelnoTia
{
	using EIDType = IDTypeValidation.EIDType;

	internal class SLTextBox : TextBox
	{
		private IContainer components = null;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.KeyUp += new KeyEventHandler(SLTextBox_KeyUp);
			this.KeyPress += new KeyPressEventHandler(SLTextBox_KeyPress);
			this.ResumeLayout(false);
		}
		
		public SLTextBox()
		{
			InitializeComponent();
		}

		private EIDType slNrType;
		/// <summary>
		/// Setting the type validates the current text at once, so one of the validity events fires
		/// during the assignment itself.
		/// </summary>
		public EIDType SLNrType
		{
			get { return slNrType; }
			set
			{
				slNrType = value;
				ValidatePresentTextBoxValue();
			}
		}

		private bool removeHyphenFromForsNr = true;
		/// <summary>
		/// Changing this option also validates the text again at once, but the hyphen is only
		/// removed by SetText.
		/// </summary>
		public bool RemoveHyphenFromForsNr
		{
			get { return removeHyphenFromForsNr; }
			set
			{
				removeHyphenFromForsNr = value;
				ValidatePresentTextBoxValue();
			}
		}

		private bool isValidSLNr = false;
		public bool IsValidSLNr
		{
			get { return isValidSLNr; }
			set { isValidSLNr = value; }
		}

		private string slNr;
		/// <summary>
		/// Holds the validated text, or an empty string after a failed validation; it is null until
		/// the first validation runs.
		/// </summary>
		public string SLNr
		{
			get { return slNr; }
		}

		#region Custom Event
		private event EventHandler<EventArgs> inputChangedToValidEvent;
		[Browsable(true)]
		[Category("Fabrikam Controls")]
		[Description("Occurs when the input is becoming valid.")]
		public event EventHandler InputChangedToValid
		{
			// Each handler is wrapped in a new EventHandler<EventArgs> through its Invoke method,
			// so the public EventHandler signature can feed the generic private event.
			add { inputChangedToValidEvent += new EventHandler<EventArgs>(value.Invoke); }
			remove { inputChangedToValidEvent -= new EventHandler<EventArgs>(value.Invoke); }
		}

		private event EventHandler<EventArgs> inputChangedToInvalidEvent;
		[Browsable(true)]
		[Category("Fabrikam Controls")]
		[Description("Occurs when the input is becoming invalid.")]
		public event EventHandler InputChangedToInvalid
		{
			add { inputChangedToInvalidEvent += new EventHandler<EventArgs>(value.Invoke); }
			remove { inputChangedToInvalidEvent -= value.Invoke; }
		}
		#endregion

		/// <summary>
		/// Determines if the text box contains any input.
		/// </summary>
		/// <returns>If the input is empty, a true is returned</returns>
		public bool IsEmpty()
		{
			return (this.Text.Length == 0);
		}

		/// <summary>
		/// Determines if the specified ID type matches the input of the SLTextBox
		/// </summary>
		/// <param name="idType">The ID type that the input should be matched with</param>
		/// <returns>If a key number Validation of the input was done true is returned if matched</returns>
		public bool IdentifyIDType(EIDType idType)
		{
			return IDTypeValidation.Validate(this.Text, idType);
		}

		/// <summary>
		/// Find the ID type that matches the input of the SLTextBox
		/// </summary>
		/// <returns>If a match was found the corresponding ID type is returned if not an invalid ID type is returned.</returns>
		public EIDType IdentifyIDType()
		{
			// Types are tried in enum value order and the first match wins, so text that fits
			// several types gets the earliest one.
			foreach (EIDType idType in Enum.GetValues(typeof(EIDType)))
			{
				if (idType != EIDType.Invalid && IDTypeValidation.Validate(this.Text, idType))
				{
					return idType;
				}
			}
			return EIDType.Invalid;
		}

		/// <summary>
		/// Static, so one Control state is shared by every SLTextBox instance.
		/// </summary>
		private static bool ctrlDown = false;
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
		protected override void WndProc(ref Message m)
		{
			IDataObject iData = null;
			try
			{
				// The clipboard is read for every message, and if that read throws a COMException
				// the message goes to the base handler untouched.
				iData = Clipboard.GetDataObject();
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				base.WndProc(ref m);
				return;
			}
			
			bool isHandled = false;
			switch (m.Msg)
			{
				// Key-down tracks Control and, while it is held, takes over Ctrl+V. Key-up and losing
				// focus clear the flag. Paste is also routed to SetText.
				case WndProcRelatedConstants.WM_KEYDOWN:
					if (m.WParam == (IntPtr)WndProcRelatedConstants.VK_CONTROL)
					{
						ctrlDown = true;
					}
					else if (ctrlDown && m.WParam == (IntPtr)WndProcRelatedConstants.LETTER_V)
					{
						SetText((string)iData.GetData(DataFormats.Text));
						isHandled = true;
					}
					break;
				case WndProcRelatedConstants.WM_KEYUP:
					if(m.WParam == (IntPtr)WndProcRelatedConstants.VK_CONTROL)
					{
						ctrlDown = false;
					}
					break;
				case WndProcRelatedConstants.WM_KILLFOCUS:
					ctrlDown = false;
					break;
				case WndProcRelatedConstants.WM_PASTE:
					// The paste is marked handled whether or not the text validates, so an invalid
					// clipboard value leaves the box unchanged.
					SetText((string)iData.GetData(DataFormats.Text));
					isHandled = true;
					break;
				default:
					break;
			}

			if (isHandled)
			{
				// A zero result with no call to base stops the default TextBox paste from also
				// inserting the text.
				m.Result = System.IntPtr.Zero;
			}
			else
			{
				base.WndProc(ref m);
			}
		}

		private bool SetText(string text)
		{
			try
			{
				string newText = Clipboard.GetText();
				string converted;
				// On a failed check nothing is changed and no invalid event is raised, so the
				// previous value and state stay.
				if (IDTypeValidation.Validate(newText, SLNrType, out converted))
				{
					if (SLNrType == EIDType.ForsNr && RemoveHyphenFromForsNr)
					{
						// For example, a converted ForsNr with a hyphen is stored without it when
						// RemoveHyphenFromForsNr is true.
						converted = IDTypeValidation.ExpHyphen.Replace(converted, "");
					}
					this.Text = converted;
					slNr = converted;
					HandleInputChangedValidity(true);
				}
			}
			catch (Exception)
			{
				// Any failure while reading the clipboard or validating returns false, and WndProc
				// does not use this result.
				return false;
			}
			return true;
		}

		private void SLTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Backspace is let through so the TextBox can still delete characters.
			if (e.KeyChar == (char)8)
			{
				//NOT HANDLED IS IMPORTANT, DON'T SET HANDLED TRUE!!!
				return;
			}

			if (!char.IsDigit(e.KeyChar) && e.KeyChar != '-')
			{
				e.Handled = true;
				return;
			}
			
			// With no valid type chosen, digits and hyphens are accepted without any check by
			// position.
			if (SLNrType == EIDType.Invalid)
			{
				//Don't go any further
				return;
			}

			if (SLNrType == EIDType.CprNr)
			{
				// The per-type checks get the control itself so they can judge the key against the
				// current text.
				if (!IDTypeValidation.IsValidCprNrChar(this, e.KeyChar))
				{
					e.Handled = true;
					return;
				}
			}
			else if (SLNrType == EIDType.CvrNr)
			{
				if (!IDTypeValidation.IsValidCvrNrChar(this, e.KeyChar))
				{
					e.Handled = true;
					return;
				}
			}
			else if (SLNrType == EIDType.DBNr)
			{
				if (!IDTypeValidation.IsValidDBNrChar(this, e.KeyChar))
				{
					e.Handled = true;
					return;
				}
			}
			else if (SLNrType == EIDType.ForsNr)
			{
				if (!IDTypeValidation.IsValidForsNrChar(this, e.KeyChar))
				{
					e.Handled = true;
					return;
				}
			}
			else if (SLNrType == EIDType.RammeAftaleNr)
			{
				if (!IDTypeValidation.IsValidRammeAftaleNrChar(this, e.KeyChar))
				{
					e.Handled = true;
					return;
				}
			}
			else
			{
				// Should not be able to get in this.
				e.Handled = true;
			}
		}

		private void SLTextBox_KeyUp(object sender, KeyEventArgs e)
		{
			ValidatePresentTextBoxValue();
		}

		public void SetValue(string value)
		{
			this.Text = value;
			ValidatePresentTextBoxValue();
		}

		public void SetValue(int value)
		{
			this.Text = value.ToString();
			ValidatePresentTextBoxValue();
		}

		public void SetValue(double value)
		{
			this.Text = value.ToString();
			ValidatePresentTextBoxValue();
		}

		public string GetValue()
		{
			return this.Text;
		}

		private void ValidatePresentTextBoxValue()
		{
			string id;
			// slNr takes the raw Text here rather than the converted id returned by the validator.
			if (IDTypeValidation.Validate(this.Text, SLNrType, out id))
			{
				slNr = this.Text;
				// An event is raised on every validation, even when validity has not changed since
				// the last one.
				HandleInputChangedValidity(true);
			}
			else
			{
				slNr = "";
				HandleInputChangedValidity(false);
			}
		}

		private void HandleInputChangedValidity(bool valid)
		{
			// The flag is set before the event is raised so that handlers can read the new
			// IsValidSLNr.
			isValidSLNr = valid;
			if (valid)
			{
				if (inputChangedToValidEvent != null)
				{
					inputChangedToValidEvent(this, new EventArgs());
				}
			}
			else
			{
				if (inputChangedToInvalidEvent != null)
				{
					inputChangedToInvalidEvent(this, new EventArgs());
				}
			}
		}
	}
}

#pragma warning restore 1591
