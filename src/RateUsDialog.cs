using UnityEngine;

/// <summary>
/// Rating prompt with Sure and Not Now choices; neither button hides it, so closing is up to the
/// handlers.
/// </summary>
public class RateUsDialog 
{
		/// <summary>
		/// The button_sure.
		/// </summary>
		private GUISkin button_sure;

		/// <summary>
		/// The button_not now.
		/// </summary>
		private GUISkin button_notNow;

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
		/// Initializes a new instance of the <see cref="RateUsDialog"/> class.
		/// </summary>
		public RateUsDialog ()
		{
				dialog						=		(Texture2D)Resources.Load("Dialogs/Dialog_Rateus",typeof(Texture2D));
				bg_transparent				=		(Texture2D)Resources.Load("bg_transparent",typeof(Texture2D));	
				button_sure					=		(GUISkin)Resources.Load("GUISkins/RateUs/Button_Sure",typeof(GUISkin));
				button_notNow				=		(GUISkin)Resources.Load("GUISkins/RateUs/Button_NotNow",typeof(GUISkin));
				// Throws if the dialog texture fails to load, because its width is read directly.
				rect 						= 		new Rect(Screen.width/2-Utils.getX(dialog.width)/2,Screen.height/2-Utils.getY(dialog.height)/2,Utils.getX(dialog.width),Utils.getY(dialog.height));

		}

		public event OnClickEvent RateUs_Button_Sure_OnClick;
		public event OnClickEvent RateUs_Button_Later_OnClick;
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


					// Draw Background
					GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg_transparent);
						// Drawn after the backdrop so the dialog sits on top of the dim layer.
						GUI.DrawTexture(rect,dialog);
					// Sure Button
					GUI.skin	=	button_sure;
					// Sure sits left at 230 and Not Now right at 420, both on row 270.
					if(GUI.Button(new Rect(Utils.getX(230),Utils.getY(270),Utils.getX(button_sure.button.active.background.width),Utils.getY(button_sure.button.active.background.height)),string.Empty))
						RateUs_Button_Sure_OnClick();
					// Not Now Button
					GUI.skin	=	button_notNow;
					// Not Now raises RateUs_Button_Later_OnClick; a subscriber is required or the
					// click throws.
					if(GUI.Button(new Rect(Utils.getX(420),Utils.getY(270),Utils.getX(button_notNow.button.active.background.width),Utils.getY(button_notNow.button.active.background.height)),string.Empty))
						RateUs_Button_Later_OnClick();
					
			}
		}
}
