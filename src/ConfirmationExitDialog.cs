using UnityEngine;

/// <summary>
/// Asks to confirm the exit from the pause dialog. Plain class, not a MonoBehaviour: its OnGUI runs
/// only when the owner calls it, and nothing is drawn while isShown is false.
/// </summary>
public class ConfirmationExitDialog
{
		/// <summary>
		/// The button_yes.
		/// </summary>
		private GUISkin button_yes;

		/// <summary>
		/// The button_no.
		/// </summary>
		private GUISkin button_no;

		/// <summary>
		/// The dialog.
		/// </summary>
		private Texture2D dialog;

		/// <summary>
		/// The is shown.
		/// </summary>
		public		bool	isShown;

		/// <summary>
		/// The rect.
		/// </summary>
		private		Rect	rect;

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfirmationExitDialog"/> class.
		/// </summary>
		public ConfirmationExitDialog ()
		{
				dialog						=		(Texture2D)Resources.Load("Dialogs/Dialog_Exit",typeof(Texture2D));
				button_yes					=		(GUISkin)Resources.Load("GUISkins/Game Play/Button_Yes",typeof(GUISkin));
				button_no					=		(GUISkin)Resources.Load("GUISkins/Game Play/Button_No",typeof(GUISkin));
				rect 						= 		new Rect(Screen.width/2-Utils.getX(dialog.width)/2,Screen.height/2-Utils.getY(dialog.height)/2,Utils.getX(dialog.width),Utils.getY(dialog.height));
		}

		public event OnClickEvent Exit_Button_Yes_OnClick;
		public event OnClickEvent Exit_Button_No_OnClick;
		public delegate void OnClickEvent ();

		/// <summary>
		/// Show this instance.
		/// </summary>
		public void Show ()
		{
				isShown=true;
		}
		/// <summary>
		/// Hide this instance.
		/// </summary>
		public void Hide ()
		{		
				isShown=false;
		}
		public void OnGUI()
		{
				if(isShown)
				{
						// Draw Dialog
						GUI.DrawTexture(rect,dialog);
						// Yes Button
						GUI.skin	=	button_yes;
						if(GUI.Button(new Rect(Utils.getX(450),Utils.getY(270),Utils.getX(button_yes.button.active.background.width),Utils.getY(button_yes.button.active.background.height)),string.Empty))
								Exit_Button_Yes_OnClick();
						// No Button
						GUI.skin	=	button_no;
						if(GUI.Button(new Rect(Utils.getX(240),Utils.getY(270),Utils.getX(button_no.button.active.background.width),Utils.getY(button_no.button.active.background.height)),string.Empty))
								Exit_Button_No_OnClick();
				}
		}
}
