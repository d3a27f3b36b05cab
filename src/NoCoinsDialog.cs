using UnityEngine;

/// <summary>
/// Prompt offering more coins or a later choice; neither button hides the dialog, so the handlers
/// must call Hide.
/// </summary>
public class NoCoinsDialog
{
		/// <summary>
		/// The button_morecoins.
		/// </summary>
		private GUISkin button_morecoins;

		/// <summary>
		/// The button_later.
		/// </summary>
		private GUISkin button_later;

		/// <summary>
		/// The dialog.
		/// </summary>
		private Texture2D dialog;

		/// <summary>
		/// The bg image_transparent.
		/// </summary>
		private Texture2D bg_transparent;

		/// <summary>
		/// The is shown.
		/// </summary>
		public		bool	isShown;

		/// <summary>
		/// The rect.
		/// </summary>
		private		Rect	rect;
		/// <summary>
		/// Initializes a new instance of the <see cref="NoCoinsDialog"/> class.
		/// </summary>
		public NoCoinsDialog ()
		{
				dialog						=		(Texture2D)Resources.Load("Dialogs/Dialog_NoCoins",typeof(Texture2D));
				bg_transparent				=		(Texture2D)Resources.Load("bg_transparent",typeof(Texture2D));
				button_morecoins			=		(GUISkin)Resources.Load("GUISkins/Selection Screens/Button_GetMoreCoins",typeof(GUISkin));
				button_later				=		(GUISkin)Resources.Load("GUISkins/Selection Screens/Button_Later",typeof(GUISkin));
				// Without the texture the rect stays all zero and the dialog draws nothing, but
				// the constructor does not throw.
				if(dialog != null)
						rect				= 		new Rect(Screen.width/2-Utils.getX(dialog.width)/2,Screen.height/2-Utils.getY(dialog.height)/2,Utils.getX(dialog.width),Utils.getY(dialog.height));


		}

		public event	OnClickEvent NoCoins_Button_Morecoins_OnClick;
		public event	OnClickEvent NoCoins_Button_Later_OnClick;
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
						// Forces controls on so the buttons still respond when a caller has left
						// GUI.enabled false.
						GUI.enabled	=	true;
						// Draw Background
						GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg_transparent);
						GUI.DrawTexture(rect,dialog);
						// More Coins Button
						GUI.skin	=	button_morecoins;
						// Both buttons share row 305; More Coins sits right at 440 and Later left
						// at 210. Each event needs a subscriber.
						if(GUI.Button(new Rect(Utils.getX(440),Utils.getY(305),Utils.getX(button_morecoins.button.active.background.width),Utils.getY(button_morecoins.button.active.background.height)),string.Empty))
							NoCoins_Button_Morecoins_OnClick();
						// Later Button
						GUI.skin	=	button_later;
						if(GUI.Button(new Rect(Utils.getX(210),Utils.getY(305),Utils.getX(button_later.button.active.background.width),Utils.getY(button_later.button.active.background.height)),string.Empty))
							NoCoins_Button_Later_OnClick();
				
			}
		}
}
