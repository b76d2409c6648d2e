/*
 * Draws the on-screen interface with Unity's immediate-mode GUI. Every OnGUI call rebuilds it from
 * two modal flags and the game manager's state: the credits or support panel when one is open,
 * movement buttons while the ball is in flight, the title menu in the intro, and otherwise the
 * scores, the result text and the kick prompt. While drawing, it stores the rectangles of tappable
 * controls so the input manager can ask IsTouchOnMenuButton whether a touch belongs to the menu
 * rather than the game. Most labels share the style gs, so each draw method sets its own font
 * size, colour and alignment first.
 */
using UnityEngine;

public class DRABERIX_HUD : A_UiBase
{
    DRABERIX_GameManager gm;
    DRABERIX_InputManager inputManager;

    /// <summary>
    /// This style is shared and changed by most draw methods, and settings left by the previous
    /// label carry over unless they are set again.
    /// </summary>
    public GUIStyle gs;
    public GUIStyle gsSpace;
    public GUIStyle gsMenuButton;
    public GUIStyle gsButtonComputer;
    public GUIStyle gsButtonMobileLeft;
    public GUIStyle gsButtonMobileRight;
    public GUIStyle gsLangEnglish;
    public GUIStyle gsLangTurkish;
    /// <summary>
    /// CopyLanguageFlagGUIStyle replaces this with a new style on every flag draw, so any inspector
    /// value is overwritten on the first frame.
    /// </summary>
    public GUIStyle gsLangTemp;
    public GUIStyle gsEmptyButton;
    public GUIStyle gsBackiOS;

    public Color blue;
    public Color red;

    public Texture2D texSpaceNormal;
    public Texture2D texSpacePressed;
    public Texture2D texBlue;
    public Texture2D texBlack;
    public Texture2D texEmpty;
    public Texture2D texVeltatec;

    public Texture2D texNoteOn;
    public Texture2D texNoteOff;

    /// <summary>
    /// While either flag is set, OnGUI draws only that panel and IsAllowedToQuit returns false.
    /// </summary>
    bool bShowCredits;
    bool bShowSupport;

    A_Dizgi dzgHoldToStartKickMobile;
    A_Dizgi dzgHoldToStartKickPc;
    A_Dizgi dzgReleaseToKick;
    A_Dizgi dzgWin;
    A_Dizgi dzgLose;
    A_Dizgi dzgGoal;
    A_Dizgi dzgFail;

    A_Dizgi dzgSupport;
    A_Dizgi dzgCredits;
    A_Dizgi dzgPressAnyKey;

    /// <summary>
    /// These rects are filled in while drawing, so IsTouchOnMenuButton tests against the most
    /// recently drawn layout. Until a control has been drawn, its rect has zero size and contains
    /// no point.
    /// </summary>
    Rect rectTurkish;
    Rect rectEnglish;

    Rect rectSupportButton;
    Rect rectCreditsButton;

    Rect rectVeltatecWebsite;
    Rect rectVeltatecMail;

    Rect rectMusicSwitch;

    public bool IsAllowedToQuit()
    {
        // Quitting is refused while a modal panel is open.
        return !(bShowCredits || bShowSupport);
    }

    /// <summary>
    /// Expects GUI coordinates, where y grows downward from the top; callers flip
    /// Input.mousePosition before calling. With credits open, every touch counts as game input.
    /// With the support panel open, only the two link rows count as menu.
    /// </summary>
    public bool IsTouchOnMenuButton( Vector2 vTouch )
    {
        if (bShowCredits)
            return false;
        if( bShowSupport )
            return rectVeltatecMail.Contains(vTouch) || rectVeltatecWebsite.Contains(vTouch);

        if( gm.state == DRABERIX_GameManager.State.INTRO )
            return rectEnglish.Contains( vTouch ) || rectTurkish.Contains( vTouch ) || vTouch.y < rectCreditsButton.max.y;

        return rectMusicSwitch.Contains(vTouch);
    }

    /// <summary>
    /// Each Set call takes the English text first, then the Turkish text. This needs gm, so Start
    /// calls it only after the manager has been found.
    /// </summary>
    void InitDizgis()
    {
        dzgHoldToStartKickPc.Set("PRESS SPACE TO SET HEIGHT", "YüKSEKLİK AYARI İÇİN SPACE'E BASILI TUTUN");
        dzgHoldToStartKickMobile.Set("HOLD YOUR FINGER TO SET HEIGHT", "YüKSEKLİK AYARI İÇİN PARMAĞINIZI EKRANDA TUTUN");
        dzgReleaseToKick.Set("RELEASE TO KICK", "TOPA VURMAK İÇİN PARMAĞINIZI BIRAKIN");
        dzgWin.Set("WIN!", "KAZANDIN!");
        dzgLose.Set("GAME OVER!", "OYUN BİTTİ!");
        dzgGoal.Set("GOAL!", "GOL!");
        dzgFail.Set("OUT", "AUT");

        dzgSupport.Set("SUPPORT","DESTEK");
        dzgCredits.Set("CREDITS","YAPIMCILAR");

        if (gm.IsMobile())
        {
            dzgPressAnyKey.Set("Touch anywhere to return...\n", "Geri dönmek için herhangi bir yere dokunun...\n");
        }
        else
        {
            dzgPressAnyKey.Set("Press any key to return...\n", "Geri dönmek için herhangi bir tuşa basın...\n");
        }
    }

    /// <summary>
    /// Builds a new style on each call. The current language's flag uses the hover texture for its
    /// normal state, so it looks permanently highlighted.
    /// </summary>
    void CopyLanguageFlagGUIStyle( GUIStyle original, out GUIStyle output, A_Language.L lang ){
        bool bIsCurrentLang = A_Language.language == lang;
        output = new GUIStyle();
        output.normal.background = bIsCurrentLang ? original.hover.background : original.normal.background;
        output.hover.background = original.hover.background;
    }

    void DrawLanguageFlags()
    {
        float fButtonWidth = X(220f, true);
        float fButtonHeight = Y(220f);
        float fMarginRight = X(20f, true);

        // English sits flush right. For example, if X gives 220 and 20 on a 1080-wide screen,
        // English starts at x=840.
        Rect rect = new Rect(Screen.width - fButtonWidth - fMarginRight,Y(830f),fButtonWidth, fButtonHeight);
        // Draw English flag button
        CopyLanguageFlagGUIStyle( gsLangEnglish, out gsLangTemp, A_Language.L.ENGLISH);
        rectEnglish = rect;
        if ( GUI.Button(rectEnglish,string.Empty,gsLangTemp) )
        {
            A_Language.SetLanguage( A_Language.L.ENGLISH );
        }

        float fMarginXBetweenFlags = X(30f, true);
        // Turkish moves left by one width plus the gap. With X(30)=30 in the example above,
        // 840-250 puts it at x=590.
        rect.x -= fButtonWidth + fMarginXBetweenFlags;
        
        // Draw Turkish flag button
        CopyLanguageFlagGUIStyle( gsLangTurkish, out gsLangTemp, A_Language.L.TURKISH);
        rectTurkish = rect;
        if (GUI.Button(rectTurkish, string.Empty, gsLangTemp))
        {
            A_Language.SetLanguage( A_Language.L.TURKISH );
        }
    }

    public bool CloseCredits()
    {
        bool bWasShowingCredits = bShowCredits;
        bShowCredits = false;
        return bWasShowingCredits;

    }

    public void OpenCredits()
    {
        // Either way, credits end up shown.
        if(bShowCredits)
            CloseCredits();

        bShowCredits = true;
    }

    public bool CloseSupportScreen()
    {
        bool bWasShowing = bShowSupport;
        bShowSupport = false;
        return bWasShowing;
    }

    public void OpenSupportScreen()
    {
        if (bShowSupport)
            CloseSupportScreen();

        bShowSupport = true;
    }

    void Start()
    {
        gm = FindObjectOfType(typeof(DRABERIX_GameManager)) as DRABERIX_GameManager;
        inputManager = FindObjectOfType(typeof(DRABERIX_InputManager)) as DRABERIX_InputManager;

        rectTurkish = new Rect();
        rectEnglish = new Rect();

        rectVeltatecMail = new Rect();
        rectVeltatecWebsite = new Rect();

        rectMusicSwitch = new Rect();

        InitDizgis();
    }

    void DrawScores()
    {
        float margin = X(50f, false);
        // Both scores use the same rect. Alignment alone puts the player score at the left in blue
        // and the keeper score at the right in red.
        Rect rect = new Rect(margin, Y(460f), Screen.width - margin * 2f, Y(200f) );

        gs.fontSize = (int)Y(120f);

        gs.alignment = TextAnchor.UpperLeft;
        gs.normal.textColor = blue;
        GUI.Label(rect, gm.playerScore.ToString(), gs);

        gs.alignment = TextAnchor.UpperRight;
        gs.normal.textColor = red;
        GUI.Label(rect, gm.keeperScore.ToString(), gs);
    }

    void DrawMovementButtonsMobile()
    {
        float fButtonWidth = X(270f,true);
        float fButtonHeight = Y(DEFAULT_HEIGHT);

        Rect rect = new Rect(0f, 0f, fButtonWidth, fButtonHeight);

        // RepeatButton is true while the button is held. On any call where it is not held, that
        // side's ball force is reset, so lifting the finger stops the push.
        if (GUI.RepeatButton(rect, string.Empty, gsButtonMobileLeft))
        {
            gm.AddLeftForce();
        }
        else
        {
            gm.ball.ResetLeftForce();
        }

        rect.x = Screen.width - fButtonWidth;
        if (GUI.RepeatButton(rect, string.Empty, gsButtonMobileRight))
        {
            gm.AddRightForce();
        }
        else
        {
            gm.ball.ResetRightForce();
        }
    }

    void DrawMovementButtonsComputer()
    {
        float fMarginXScreen = X(20f,false);
        float fMarginYScreen = Y(20f);
        float fButtonWidth = X(256f,true);
        float fButtonHeight = fButtonWidth;
        Rect rect = new Rect(fMarginXScreen, Screen.height - fMarginYScreen - fButtonHeight, fButtonWidth, fButtonHeight);
        gsButtonComputer.fontSize = (int)(fButtonHeight / 2.5f);

        gsButtonComputer.normal.textColor = inputManager.bA_pressed ? red : Color.white;
        GUI.Button(rect, "A", gsButtonComputer);

        rect.x = Screen.width - fButtonWidth - fMarginXScreen;
        gsButtonComputer.normal.textColor = inputManager.bD_pressed ? red : Color.white;
        GUI.Button(rect, "D", gsButtonComputer);
    }

    void DrawSuccessState()
    {
        string strSuccess = string.Empty;

        // NONE returns before anything is drawn. Otherwise each outcome picks its text and colour:
        // blue for goal or win, red for out or game over.
        switch (gm.successState)
        {
            case DRABERIX_GameManager.SuccessState.NONE:
                return;
            case DRABERIX_GameManager.SuccessState.FAIL:
                strSuccess = dzgFail.s;
                gs.normal.textColor = red;
                break;
            case DRABERIX_GameManager.SuccessState.GOAL:
                strSuccess = dzgGoal.s;
                gs.normal.textColor = blue;
                break;
            case DRABERIX_GameManager.SuccessState.WIN:
                strSuccess = dzgWin.s;
                gs.normal.textColor = blue;
                break;
            case DRABERIX_GameManager.SuccessState.LOSE:
                strSuccess = dzgLose.s;
                gs.normal.textColor = red;
                break;
        }

        Rect rect = new Rect(0f, Y(660f), Screen.width, Y(200f));
        gs.fontSize = (int)Y(120f);
        gs.alignment = TextAnchor.UpperCenter;

        GUI.Label(rect, strSuccess, gs);
    }

    void DrawVersionInfo()
    {
        float margin = X(10f, true);
        float backY = Y(20f);
        // Drawn only on the mobile title screen. The label is bottom-left aligned, so the text
        // sits Y(20) above the screen's bottom edge.
        Rect rect = new Rect(margin, 0f, Screen.width, Screen.height - backY );

        gs.fontSize = (int)Y(40f);
        gs.normal.textColor = Color.white;
        gs.alignment = TextAnchor.LowerLeft;
        GUI.Label(rect, gm.GetVersion(), gs);
    }

    void DrawSupportButton()
    {
        float margin = X(30f, true);
        float startY = Y(20f);

        gsMenuButton.fontSize = (int)Y(40f);
        
        float fButtonWidth = X(430f,true);
        float fButtonHeight = Y(100f);
        // Anchored at the top-right. The result is stored because DrawCreditsButtons derives its
        // position from this rect, so the support button must be drawn first.
        rectSupportButton = new Rect(Screen.width - fButtonWidth - margin, startY, fButtonWidth, fButtonHeight);
        if (GUI.Button(rectSupportButton, dzgSupport.s, gsMenuButton))
        {
            OpenSupportScreen();
        }
    }

    void DrawCreditsButtons()
    {
        rectCreditsButton = new Rect(rectSupportButton);
        // Places the credits button directly below the support button, with a Y(20) gap.
        rectCreditsButton.y += rectCreditsButton.height + Y(20f);

        if (GUI.Button(rectCreditsButton, dzgCredits.s, gsMenuButton))
        {
            OpenCredits();
        }
    }

    /// <summary>
    /// The prompt's width always comes from the mobile text's length, so the button keeps one size
    /// across states. The 30-character English text at X(30)=30 gives 900 wide, centred at x=90 on
    /// a 1080-wide screen.
    /// </summary>
    void DrawSpaceButton( bool bIsAdjustingHeight )
    {
        float height = Y(75f);
        gsSpace.fontSize = (int)(height / 2.5f);

        float fLetterWidth = X(30f, true);
        float width = dzgHoldToStartKickMobile.s.Length * fLetterWidth;
        float x = (Screen.width - width)/2f;
        Rect rect = new Rect(x, Y(1000f), width, height);

        // The pressed texture shows while the height is being adjusted. The button's return value
        // is unused because the kick input is read by the input manager.
        gsSpace.normal.background = bIsAdjustingHeight ? texSpacePressed : texSpaceNormal;
        
        if (!bIsAdjustingHeight)
        {
            GUI.Button(rect, gm.IsMobile() ? dzgHoldToStartKickMobile.s : dzgHoldToStartKickPc.s, gsSpace);
        }
        else
        {
            GUI.Button(rect, dzgReleaseToKick.s, gsSpace);
        }
    }

    void DrawSupportScreen()
    {
        float margin = X(30f, false);
        float marginY = Y(30f);
        float width = Screen.width - margin * 2f;
        Rect rect = new Rect(margin, marginY, width, Screen.height - marginY * 2f);

        // GUI.color tints every later GUI call in this pass. The 0.95 alpha makes the panel
        // slightly see-through, and the method resets it to white at the end.
        GUI.color = new Color(1f, 1f, 1f, 0.95f);
        GUI.DrawTexture(rect, texBlack);

        Rect rectVeltatecImage = new Rect(rect);
        rectVeltatecImage.width = X(960,true);
        // Centres the image inside the panel: it is offset by half the spare width, then shifted
        // by the panel's own x.
        rectVeltatecImage.x = (rect.width - rectVeltatecImage.width) / 2f;
        rectVeltatecImage.x += rect.x;
        rectVeltatecImage.height = Y(480);
        GUI.DrawTexture(rectVeltatecImage, texVeltatec);

        float fLinkMarginX = X(300f, false);
        // The same rect is reused for the link rows. They are inset X(300) on each side and start
        // one link-height below the image.
        rectVeltatecImage.x = rect.x + fLinkMarginX;
        rectVeltatecImage.width = rect.width - fLinkMarginX * 2f;
        float fLinkHeight = Y(50f);
        rectVeltatecImage.y += rectVeltatecImage.height + fLinkHeight;
        rectVeltatecImage.height = fLinkHeight;
        gsEmptyButton.fontSize = (int)fLinkHeight;
        
        // The link rects are stored so IsTouchOnMenuButton can keep taps on them from counting as
        // game input.
        rectVeltatecWebsite = rectVeltatecImage;
        if( GUI.Button(rectVeltatecWebsite, "http://studio.example", gsEmptyButton) )
        {
            Application.OpenURL("http://studio.example");
        }

        // The second link sits two link-heights lower, which leaves one empty row between the
        // links.
        rectVeltatecImage.y += fLinkHeight * 2f;
        rectVeltatecMail = rectVeltatecImage;
        if( GUI.Button(rectVeltatecMail, "contact@studio.example", gsEmptyButton) )
        {
            Application.OpenURL("mailto:contact@studio.example");
        }


        // The footer is drawn grey at the panel's bottom edge, in the same rect as the panel.
        GUI.color = new Color(0.62352f, 0.62352f, 0.62352f, 0.95f);
        gs.fontSize = (int)Y(28f);
        gs.alignment = TextAnchor.LowerCenter;

        string strFooter = dzgPressAnyKey.s;
        
        GUI.Label(rect, strFooter, gs);
        GUI.color = Color.white;
    }

    void DrawCredits()
    {
        float margin = X(30f, false);
        float marginY = Y(30f);
        Rect rect = new Rect(margin, marginY, Screen.width - margin * 2f, Screen.height - marginY * 2f);

        GUI.color = new Color(1f, 1f, 1f, 0.95f);
        GUI.DrawTexture(rect, texBlue);

        // The header and footer share the panel rect. Upper-center alignment puts the credits at
        // the top, and lower-center later puts the return hint at the bottom.
        gs.alignment = TextAnchor.UpperCenter;


        gs.fontSize = (int)Y(28f);
        gs.normal.textColor = Color.white;

        string strHeader = "\n\nPROGRAMMING & ART\n";
        strHeader += "Jordan Reed\n\n\n";

        strHeader += "DESIGN\n";
        strHeader +=  "Sam Taylor\n" ;
        strHeader +=  "Jordan Reed\n\n\n";

        strHeader += "MUSIC\n";
        strHeader += "Chris Lane\nDana Wells\n\n\n";

        strHeader += "SFX\n";
        strHeader += "Robin Hale\n\n\n";

        strHeader += "SPECIAL THANKS\n";
        strHeader += "Casey Brook\nTaylor Stone\nSam Taylor\nMorgan Hill\nRiley Grant\nAvery Fox\n\n";

        

        GUI.Label(rect, strHeader, gs);


        GUI.color = new Color(0.62352f, 0.62352f, 0.62352f, 0.95f);
        gs.alignment = TextAnchor.LowerCenter;
        
        string strFooter = dzgPressAnyKey.s;
        
        GUI.Label(rect, strFooter, gs);
        GUI.color = Color.white;
    }

    void DrawOptionsText( bool bUpwards )
    {
        // On mobile the touch menu shows these toggles instead, so nothing is drawn.
        if (gm.IsMobile())
            return;

        Rect rect = new Rect( X(20f,false), Y(10f), Screen.width - X(40f,false), Screen.height - Y(50f) );
        gs.fontSize = (int)Y(30f);
        
        gs.normal.textColor = red;
        gs.alignment = bUpwards ? TextAnchor.UpperLeft : TextAnchor.LowerLeft;

        // The local is filled field by field, then read through s.
        A_Dizgi dzgOptions;
        // "ON " carries a trailing space so it is as wide as "OFF". The text is rebuilt each frame
        // from the live camera and music state.
        dzgOptions.eng = "F1: Ball camera " + (gm.bIsBallCamEnabled ? "ON " : "OFF") +
            "\nF2: Music " + (gm.audioManager.music.enabled ? "ON " : "OFF");

        dzgOptions.tr = "F1: Top kamerası " + (gm.bIsBallCamEnabled ? "ON " : "OFF") +
            "\nF2: MÜzik " + (gm.audioManager.music.enabled ? "ON " : "OFF");
        GUI.Label(rect, dzgOptions.s, gs);
        
        A_Dizgi dzgInfo;
        dzgInfo.eng = "F3: Credits\nF5:  Eng/Tr";
        dzgInfo.tr = "F3: Yapımcı\nF5:  Eng/Tr";
        // The key list goes to the opposite corner from the toggle list, in the same rect.
        gs.alignment = bUpwards ? TextAnchor.UpperRight : TextAnchor.LowerRight;
        GUI.Label(rect, dzgInfo.s, gs);
    }

    void DrawMainScreen()
    {
        Rect rect = new Rect(0f, Y(560f), Screen.width, Y(400f));
        gs.fontSize = (int)Y(85f);
        gs.normal.textColor = red;
        gs.alignment = TextAnchor.UpperCenter;
        GUI.Label(rect, "BE THE BALL", gs);

        // In the intro, the shortcut list sits at the bottom; during play, it sits at the top.
        DrawOptionsText( false );
        // The touch menu stands in for the keyboard shortcuts on a phone.
        if (gm.IsMobile())
        {
            DrawLanguageFlags();
            DrawSupportButton();
            DrawCreditsButtons();
            DrawVersionInfo();
        }
    }

    void DrawBackButton()
    {
        // The button is sized from Y alone, so it stays square whatever the screen's aspect ratio.
        float fButtonWidth = Y(90);
        float fButtonHeight = fButtonWidth;
        float fBackX = X(20f, false);
        float fBackY = Y(5f);
        Rect rect = new Rect(fBackX, fBackY, fButtonWidth, fButtonHeight);
        
        if (GUI.Button(rect, string.Empty, gsBackiOS))
        {
            // Reloads the scene at build index 0.
            Application.LoadLevel(0);
        }
    }

    void DrawMusicSwitch(bool bWithOffset = false)
    {
        float fButtonWidth = Y(90);
        float fButtonHeight = fButtonWidth;
        float fSwitchX = X(20f, false);
        // With the offset, the switch moves right by Y(110), which clears the Y(90)-wide back
        // button drawn at the same x.
        if (bWithOffset)
        {
            fSwitchX += Y(110);
        }
        float fSwitchY = Y(5f);
        // The rect is stored so a tap on the switch is not taken as a kick.
        rectMusicSwitch = new Rect(fSwitchX, fSwitchY, fButtonWidth, fButtonHeight);

        GUI.DrawTexture(rectMusicSwitch, gm.audioManager.music.enabled ? texNoteOn : texNoteOff);
        // The icon is drawn first. The button is then laid over it with empty text to catch the
        // click.
        if (GUI.Button(rectMusicSwitch, string.Empty, gs))
        {
            gm.audioManager.SwitchMusic();
        }
    }

    void OnGUI()
    {
        // Draw Modal Screens: Credits and Support Screens
        if (bShowCredits)
        {
            DrawCredits();
            return;
        }
        if (bShowSupport)
        {
            DrawSupportScreen();
            return;
        }
        // Draw HUD for In-Game State
        if (gm.state == DRABERIX_GameManager.State.BALL_KICKED)
        {
            if (gm.IsMobile())
            {
                DrawMovementButtonsMobile();
            }
            else
            {
                DrawMovementButtonsComputer();
            }
        }
        // Draw HUD for Initial Main Screen
        else if (gm.state == DRABERIX_GameManager.State.INTRO)
        {
            DrawMainScreen();
        }
        // Draw HUD for Shooting Phase
        else
        {
            DrawScores();
            DrawSuccessState();

            // Height adjustment and the before-kick state share the prompt; the flag only changes
            // its text and texture.
            bool bIsAdjustingHeight = (gm.state == DRABERIX_GameManager.State.HEIGHT_ADJUSTMENT);
            if( gm.state == DRABERIX_GameManager.State.BEFORE_KICK || bIsAdjustingHeight )
            {
                DrawSpaceButton(bIsAdjustingHeight);
            }

            // The shortcut list is hidden while a result is shown, which leaves the result text on
            // its own.
            if (gm.state != DRABERIX_GameManager.State.SHOWING_RESULT)
            {
                DrawOptionsText( true );
            }

            if (gm.IsMobile())
            {
                // On iPhone the music switch is shifted to make room for the back button.
                bool bIsIPhone = Application.platform == RuntimePlatform.IPhonePlayer;
                if (bIsIPhone)
                {
                    DrawBackButton();
                }
                DrawMusicSwitch(bIsIPhone);
            }
        }
    }
}
