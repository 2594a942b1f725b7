/*
 * Names the game's screen states with fixed values; quit and starting_screen sit below main_menu
 * at zero.
 */
using UnityEngine;

public enum gameStatusScreens
{
		quit = -2,
		starting_screen = -1,
		main_menu = 0,
		are_you_sure_to_start_new_game = 1,
		show_map = 2,
		entering_level = 3,
		show_settings = 4,
		level_started = 5,
		are_you_sure_to_replay_level = 6,
		completed_game = 7,
		enter_hall_of_fame = 8,
		show_credits = 9,
		cp_logo = 10,
		research_summary = 11,
		shop_summary = 12,
		showing_intro_txt = 13,
}
