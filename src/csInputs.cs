/*
 * Reads directions and power buttons from Unity's Input axes, keys and named buttons, and shares
 * the results as static methods. Update copies the last frame's axis values before reading new
 * ones. That lets the KeyDown and KeyUp methods spot a threshold crossing between frames, so an
 * instance must be updating in the scene for them to work. Start chooses keyboard codes for the
 * power keys, with one set for the editor and another for builds. The menu helpers also check
 * csPanelManager's panel state, so the power buttons can act as confirm and back outside play.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

    public class csInputs : MonoBehaviour
    {
		/// <summary>
		/// These axis values are from the frame before, kept for edge detection.
		/// </summary>
		private static float prevDPad_H;
		private static float prevDPad_V;
		/// <summary>
		/// The current frame's axis values, set only by Update.
		/// </summary>
		private static float DPad_H;
		private static float DPad_V;
        public static KeyCode keyCode_PrevPower;
        public static KeyCode keyCode_NextPower;
        public static KeyCode keyCode_PowerB;
        public static KeyCode keyCode_PowerA;
        /// <summary>
        /// Holds true while the axis is past the 0.1 dead zone. Unlike the edge checks below, it
        /// reads Input directly.
        /// </summary>
        public static bool Key_Up ()
        {
			return Input.GetAxis ("Vertical") > 0.1f;
        }
        public static bool Key_Right ()
        {
			return Input.GetAxis ("Horizontal") > 0.1f;
        }
        public static bool Key_Down ()
        {
			return Input.GetAxis ("Vertical") < -0.1f;
        }
        public static bool Key_Left ()
        {
			return Input.GetAxis ("Horizontal") < -0.1f;
        }
        /// <summary>
        /// Until Start has run, the key codes hold the KeyCode default.
        /// </summary>
        public void Start ()
        {
            if (Application.isEditor)
            {
                keyCode_PrevPower = KeyCode.Quote;
                keyCode_NextPower = KeyCode.A;
                keyCode_PowerA = KeyCode.Semicolon;
                keyCode_PowerB = KeyCode.Q;
            }
            else
            {
                keyCode_PrevPower = KeyCode.Q;
                keyCode_NextPower = KeyCode.A;
                keyCode_PowerA = KeyCode.Z;
                keyCode_PowerB = KeyCode.X;
            }
        }
		public void Update() {
			prevDPad_H = DPad_H;
			prevDPad_V = DPad_V;
			DPad_H = Input.GetAxis ("Horizontal");
			DPad_V = Input.GetAxis ("Vertical");
		}
        /// <summary>
        /// Fires in the frame the vertical axis drops from above 0.1 to at or below it, or when the
        /// up arrow key is released.
        /// </summary>
        public static bool KeyUp_Up ()
        {
			return Input.GetKeyUp (KeyCode.UpArrow) 
			|| (DPad_V < 0.1f && prevDPad_V > 0.1f);
        }
        public static bool KeyUp_Right ()
        {
			return Input.GetKeyUp (KeyCode.RightArrow) 
			|| (DPad_H < 0.1f && prevDPad_H > 0.1f);
        }
        public static bool KeyUp_Down ()
        {
			return Input.GetKeyUp (KeyCode.DownArrow) 
			|| (DPad_V > -0.1f && prevDPad_V < -0.1f);
        }
        public static bool KeyUp_Left ()
        {
			return Input.GetKeyUp (KeyCode.LeftArrow) 
			|| (DPad_H > -0.1f && prevDPad_H < -0.1f);
        }
        /// <summary>
        /// Fires in the frame the axis rises past 0.1 from below it, or when the arrow key goes
        /// down. Both the arrow key and the axis may fire in one frame.
        /// </summary>
        public static bool KeyDown_Up ()
        {
			return Input.GetKeyDown (KeyCode.UpArrow) 
			|| (DPad_V > 0.1f && prevDPad_V < 0.1f);
        }
        public static bool KeyDown_Right ()
        {
			return Input.GetKeyDown (KeyCode.RightArrow) 
			|| (DPad_H > 0.1f && prevDPad_H < 0.1f);
        }
        public static bool KeyDown_Down ()
        {
			return Input.GetKeyDown (KeyCode.DownArrow) 
			|| (DPad_V < -0.1f && prevDPad_V > -0.1f);
        }
        public static bool KeyDown_Left ()
        {
			return Input.GetKeyDown (KeyCode.LeftArrow) 
			|| (DPad_H < -0.1f && prevDPad_H > -0.1f);
        }
        public static bool Key_PowerA ()
        {
            return Input.GetKey(keyCode_PowerA)
                || Input.GetButton("PowerA");
        }
        public static bool Key_PowerB ()
        {
            return Input.GetKey(keyCode_PowerB)
				|| Input.GetButton("PowerB");
        }
        public static bool KeyDown_PowerA ()
        {
			return Input.GetKeyDown (keyCode_PowerA)
				|| Input.GetButtonDown ("PowerA");
        }
        public static bool KeyDown_PowerB ()
        {
            return Input.GetKeyDown(keyCode_PowerB)
				|| Input.GetButtonDown("PowerB");
        }
        public static bool KeyUp_PowerA ()
        {
            return Input.GetKeyUp(keyCode_PowerA)
				|| Input.GetButtonUp("PowerA");
        }
        public static bool KeyUp_PowerB ()
        {
            return Input.GetKeyUp(keyCode_PowerB)
				|| Input.GetButtonUp("PowerB");
        }
        public static bool KeyDown_PrevPower ()
        {
            return Input.GetKeyDown(keyCode_PrevPower)
				|| Input.GetButtonDown("PrevPower");
        }
        public static bool KeyDown_NextPower ()
        {
            return Input.GetKeyDown(keyCode_NextPower)
				|| Input.GetButtonDown("NextPower");
        }
        /// <summary>
        /// Space and Return always count as confirm. PowerA counts only outside play, and it is
        /// read with GetButton, so a held button counts every frame. Each press starts a coroutine
        /// on the csPanelManager instance that temporarily disables the menu-next action.
        /// </summary>
        public static bool KeyDown_MenuNext ()
        {
            bool pressed = false;
            if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return))
            {
                pressed = true;
            }
            else if (csPanelManager.panelState != csPanelManager.PanelStates.Playing)
            {
				if(Input.GetButton ("PowerA"))
				{ 
					Debug.Log ("KeyDown_MenuNext - from PowerA");
					pressed = true; 
				}
            }
            if (pressed)
            {
                csPanelManager._.StartCoroutine(csPanelManager._.CoDisable_MenuNext_ForABit());
            }
            return pressed;
        }
        public static bool KeyDown_MenuBack ()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
                return true;
            // Outside play, pressing the PowerB button also counts as back.
            if (csPanelManager.panelState != csPanelManager.PanelStates.Playing)
				if(Input.GetButtonDown ("PowerB"))
                return true;
            return false;
        }
		public static bool KeyDown_InvokeMenu()
		{
			if (Input.GetButtonDown("Menu")) return true;
			return false;
		}

        /// <summary>
        /// Checks in the order up, right, down, left and returns 0 to 3, or -1 when no direction is
        /// held. These codes are zero-based, unlike the 1 to 4 direction codes in csHelpers.
        /// </summary>
        public static int Key_AnyArrow ()
        {
            if (Key_Up())
            {
                return 0;
            }
            else if (Key_Right())
            {
                return 1;
            }
            else if (Key_Down())
            {
                return 2;
            }
            else if (Key_Left())
            {
                return 3;
            }
            return -1;
        }
    }
