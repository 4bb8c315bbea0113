/// <summary>
/// Lists named screens and game stages, from main menu to game over.
/// </summary>
public enum GameAnalytics_Views
	{
		Main_Menu,
		Character_Selection,
		Gun_Selection,
		Vehicle_Selection, 
		Track_Selection,
		Selection_Screen,
		Objective_Scene,
		Level_Selection,
		Game_Play,
		Game_Over
	}
