/*
 * Holds the three sub-mission texts for one level. refreshMission selects a fixed trio by level
 * number from 1 to 20, and the three getters return whatever it last set. Call refreshMission
 * first, because the strings stay null until a level in that range has been given.
 */
using UnityEngine;

public class MissionDescription
{
		private string subMission1;
		private string subMission2;
		private string subMission3;
	
		public MissionDescription ()
		{
			
		}
	
		/// <summary>
		/// A level outside 1 to 20 falls to default and leaves the previous texts unchanged, so
		/// refreshMission(21) after refreshMission(5) still yields level 5's missions.
		/// </summary>
		public void refreshMission (int currentLevel)
		{
			switch (currentLevel) {
			case 1:
				subMission1 = "DRIVE  100M";
				subMission2 = "USE BRAKE TWICE";
				subMission3 = "USE WHISTLE ONCE";
				break;
			case 2:
				subMission1 = "COLLECT 50 COINS";
				subMission2 = "USE NITRO  5 SECONDS";
				subMission3 = "MAX SPEED 3 SECONDS";
				break;
			case 3:
				subMission1 = "USE WHISTLE 3 TIMES";
				subMission2 = "DRIVE  800M";
				subMission3 = "USE BRAKE 5 TIMES";
				break;
			case 4:
				subMission1 = "USE NITRO  20 SECONDS";
				subMission2 = "DRIVE  1000M WITHOUT BRAKE";
				subMission3 = "USE BRAKE 5 TIMES";
				break;
			case 5:
				subMission1 = "UNLOCK A CAR";
				subMission2 = "DRIVE  3000M WITHOUT BRAKE";
				subMission3 = "COLLECT 100 COINS";
				break;
			case 6:
				subMission1 = "COLLECT 180 COINS";
				subMission2 = "COLLECT A MAGNET";
				subMission3 = "DRIVE  5000M";
				break;
			case 7:
				subMission1 = "COLLECT 200 COINS";
				subMission2 = "USE BRAKE 10 TIMES";
				subMission3 = "DRIVE  5000M WITHOUT BRAKE";
				break;
			case 8:
				subMission1 = "DRIVE  7000M";
				subMission2 = "COLLECT 3 MAGNET";
				subMission3 = "COLLECT 100 COINS";
				break;
			case 9:
				subMission1 = "DRIVE  9000M";
				subMission2 = "DRIVE  8000M WITHOUT BRAKE";
				subMission3 = "USE WHISTLE 3 TIMES";
				break;
			case 10:
				subMission1 = "MAX SPEED 5 SECONDS";
				// From here on, larger distances and amounts are written with a dot between
				// thousands, continuing from the plain 9000M of level 9; the strings are shown as
				// written and are not parsed here.
				subMission2 = "DRIVE  10.000M WITHOUT BRAKE";
				subMission3 = "UNLOCK A CAR";
				break;
			case 11:
				subMission1 = "USE BRAKE 10 TIMES";
				subMission2 = "COLLECT 3 MAGNET";
				subMission3 = "USE WHISTLE 5 TIMES";
				break;
			case 12:
				subMission1 = "COLLECT 200 COINS";
				subMission2 = "MAX SPEED 5 SECONDS";
				subMission3 = "DRIVE  15.000M WITHOUT BRAKE";
				break;
			case 13:
				subMission1 = "DRIVE  20.000M";
				subMission2 = "DRIVE  15.000M WITHOUT BRAKE";
				subMission3 = "COLLECT 250 COINS";
				break;
			case 14:
				subMission1 = "DRIVE  25.000M WITHOUT BRAKE";
				subMission2 = "USE WHISTLE 5 TIMES";
				subMission3 = "MAX SPEED 5 SECONDS";
				break;
			case 15:
				subMission1 = "DRIVE  30.000M";
				subMission2 = "DRIVE  22.000M WITHOUT BRAKE";
				subMission3 = "UNLOCK A CAR";
				break;
			case 16:
				subMission1 = "COLLECT 320 COINS";
				subMission2 = "DRIVE  30.000M";
				subMission3 = "USE WHISTLE 10 TIMES";
				break;
			case 17:
				subMission1 = "COLLECT 320 COINS";
				subMission2 = "DRIVE  35.000M";
				subMission3 = "UNLOCK A CAR";
				break;
			case 18:
				subMission1 = "COLLECT 320 COINS";
				subMission2 = "DRIVE  50.000M";
				subMission3 = "USE BRAKE 10 TIMES";
				break;
			case 19:
				subMission1 = "DRIVE  60.000M";
				subMission2 = "DRIVE  55.000M WITHOUT BRAKE";
				subMission3 = "USE WHISTLE 10 TIMES";
				break;
			case 20:
				subMission1 = "UNLOCK ALL CAR";
				subMission2 = "DRIVE  100.000M";
				subMission3 = "HAVE 1.000.000 COINS";
				break;
			default:
				break;
			}
		}
	
		/// <summary>
		/// The getters do no lookup of their own; they reflect only the last refreshMission call
		/// that matched a level.
		/// </summary>
		public string getSubMis1 ()
		{
				return subMission1;
		}
	
		public string getSubMis2 ()
		{
				return subMission2;
		}
	
		public string getSubMis3 ()
		{
				return subMission3;
		}
}
