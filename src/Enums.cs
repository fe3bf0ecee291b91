/*
 * Holds the screen-state and drive-type enums nested in Enums, plus top-level toggle-status and
 * language enums.
 */
using UnityEngine;

public class Enums  {

	
    public enum ScreenState { StartScreen, ChooseScreen, GameScreen, ShareMenu, Achievements, MissionComplete, ShopMenu, MissionNext }
    public enum DriveType { Acc, Arrows, Wheel }
	
}

public enum ToogleStatus { @lock, idle, selected }

public enum stringFormatLang { English, Russian }
