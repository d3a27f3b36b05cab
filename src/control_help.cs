using UnityEngine;

/// <summary>
/// Help overlay with no backdrop; shown with showed and hidden with notshow.
/// </summary>
public class control_help 
{
		/// <summary>
		/// The help_dialog.
		/// </summary>
		private Texture2D help_dialog;

		/// <summary>
		/// The button_helpok.
		/// </summary>
		private GUISkin button_helpok;

		/// <summary>
		/// The isshow.
		/// </summary>
		public		bool	isshow;

		/// <summary>
		/// The rect.
		/// </summary>
		public		Rect	rect;
		/// <summary>
		/// Initializes a new instance of the <see cref="control_help"/> class.
		/// </summary>
		public control_help ()
		{
				help_dialog					=		(Texture2D)Resources.Load("Dialogs/help",typeof(Texture2D));
				button_helpok				=		(GUISkin)Resources.Load("GUISkins/Game Play/button_help_ok",typeof(GUISkin));
				rect 						= 		new Rect(Screen.width/2-Utils.getX(help_dialog.width)/2,Screen.height/2-Utils.getY(help_dialog.height)/2,Utils.getX(help_dialog.width),Utils.getY(help_dialog.height));
		}

		public event OnClickEvent button_ok;
		public delegate void OnClickEvent ();



		/// <summary>
		/// showed this instance.
		/// </summary>
		public void showed ()
		{
				isshow=true;
		}
		/// <summary>
		/// notshows this instance.
		/// </summary>
		public void notshow ()
		{		
			isshow=false;
		}
		public void OnGUI()
		{
				if(isshow)
				{
						// Depth 1 sets where this layer sits against other OnGUI scripts.
						GUI.depth=1;
						GUI.DrawTexture(rect,help_dialog);
						GUI.skin=button_helpok;
						if(GUI.Button(new Rect(Utils.getX(450),Utils.getY(305),Utils.getX(button_helpok.button.active.background.width),Utils.getY(button_helpok.button.active.background.height)),string.Empty))
						{
								// The Ok button does not hide the overlay; the button_ok handler
								// must call notshow and must exist.
								button_ok();
						}		
				}
		}
}
