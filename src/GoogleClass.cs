/*
 * Holds compile-time string constants: a package name and one identifier for each achievement, 42
 * in all. Because they are const, each value is copied into referencing code when that code is
 * compiled. Changing a value therefore needs the referencing assemblies rebuilt too.
 */
using UnityEngine;

/// <summary>
/// The class is static, so it cannot be instantiated; its members are read as GoogleClass.name.
/// </summary>
public static class GoogleClass {

	public const string package_name = "com.Miverio.MiningMoon";
	/// <summary>
	/// Each achievement value is the field name with its achievement_ prefix dropped, upper-cased
	/// and placed after ACHIEVEMENT_ID_. For example, achievement_little_torch holds
	/// ACHIEVEMENT_ID_LITTLE_TORCH, and a new entry written the same way lines up with the rest.
	/// </summary>
	public const string achievement_little_torch = "ACHIEVEMENT_ID_LITTLE_TORCH";
	public const string achievement_nice = "ACHIEVEMENT_ID_NICE";
	public const string achievement_keep_it_shiny = "ACHIEVEMENT_ID_KEEP_IT_SHINY";
	public const string achievement_grow_with_us = "ACHIEVEMENT_ID_GROW_WITH_US";
	public const string achievement_neat = "ACHIEVEMENT_ID_NEAT";
	public const string achievement_lucky_person = "ACHIEVEMENT_ID_LUCKY_PERSON";
	public const string achievement_be_gentle = "ACHIEVEMENT_ID_BE_GENTLE";
	public const string achievement_masterpiece = "ACHIEVEMENT_ID_MASTERPIECE";
	public const string achievement_merchant = "ACHIEVEMENT_ID_MERCHANT";
	public const string achievement_thats_escalated_quickly = "ACHIEVEMENT_ID_THATS_ESCALATED_QUICKLY";
	public const string achievement_sold_out = "ACHIEVEMENT_ID_SOLD_OUT";
	public const string achievement_master_of_light = "ACHIEVEMENT_ID_MASTER_OF_LIGHT";
	public const string achievement_the_polisher = "ACHIEVEMENT_ID_THE_POLISHER";
	/// <summary>
	/// The repeated final letter appears the same way in both the field name and the value.
	/// </summary>
	public const string achievement_freee = "ACHIEVEMENT_ID_FREEE";
	public const string achievement_super_rich = "ACHIEVEMENT_ID_SUPER_RICH";
	public const string achievement_little_famous = "ACHIEVEMENT_ID_LITTLE_FAMOUS";
	public const string achievement_the_collector = "ACHIEVEMENT_ID_THE_COLLECTOR";
	public const string achievement_good_cutter = "ACHIEVEMENT_ID_GOOD_CUTTER";
	public const string achievement_salesman = "ACHIEVEMENT_ID_SALESMAN";
	public const string achievement_hail_hydra = "ACHIEVEMENT_ID_HAIL_HYDRA";
	public const string achievement_businessman = "ACHIEVEMENT_ID_BUSINESSMAN";
	public const string achievement_keep_it_up = "ACHIEVEMENT_ID_KEEP_IT_UP";
	public const string achievement_student = "ACHIEVEMENT_ID_STUDENT";
	public const string achievement_you_have_a_good_strength = "ACHIEVEMENT_ID_YOU_HAVE_A_GOOD_STRENGTH";
	public const string achievement_wide_room = "ACHIEVEMENT_ID_WIDE_ROOM";
	public const string achievement_the_auctioneer = "ACHIEVEMENT_ID_THE_AUCTIONEER";
	public const string achievement_specialist = "ACHIEVEMENT_ID_SPECIALIST";
	public const string achievement_good_buyer = "ACHIEVEMENT_ID_GOOD_BUYER";
	public const string achievement_baby = "ACHIEVEMENT_ID_BABY";
	public const string achievement_start_small = "ACHIEVEMENT_ID_START_SMALL";
	public const string achievement_be_humble = "ACHIEVEMENT_ID_BE_HUMBLE";
	public const string achievement_damn_pro = "ACHIEVEMENT_ID_DAMN_PRO";
	public const string achievement_watch_out_your_finger = "ACHIEVEMENT_ID_WATCH_OUT_YOUR_FINGER";
	public const string achievement_expanding_room = "ACHIEVEMENT_ID_EXPANDING_ROOM";
	public const string achievement_master = "ACHIEVEMENT_ID_MASTER";
	public const string achievement_the_neatest_person = "ACHIEVEMENT_ID_THE_NEATEST_PERSON";
	public const string achievement_trader = "ACHIEVEMENT_ID_TRADER";
	public const string achievement_master_chopper = "ACHIEVEMENT_ID_MASTER_CHOPPER";
	public const string achievement_ready_to_rumble = "ACHIEVEMENT_ID_READY_TO_RUMBLE";
	public const string achievement_adventure = "ACHIEVEMENT_ID_ADVENTURE";
	public const string achievement_green_habit = "ACHIEVEMENT_ID_GREEN_HABIT";
	public const string achievement_nice_stamina = "ACHIEVEMENT_ID_NICE_STAMINA";
}
