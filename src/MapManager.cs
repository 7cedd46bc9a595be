/*
 * Each FixedUpdate call wraps currentMapIndex into mapIndex by taking it modulo TOTAL_FRAGMENTS.
 * It then calls Update on every element of the thirteen section arrays in a fixed order, beach
 * first and tunnel last.
 */
using UnityEngine;

public class MapManager : BaseMapManager {
	/// <summary>
	/// Shared loop counter reused by every loop in FixedUpdate.
	/// </summary>
	int i;

	  void FixedUpdate(){
		mapIndex = currentMapIndex % TOTAL_FRAGMENTS;

		for(i=0;i<beach.Length; i++){
			beach[i].Update();
		}
		
		for(i=0;i<western.Length; i++){
			western[i].Update();
		}
		
		for(i=0;i<snow.Length; i++){
			snow[i].Update();
		}
		
		
		for(i=0;i<lava.Length; i++){
			lava[i].Update();
		}
		
		for(i=0;i<highway.Length; i++){
			highway[i].Update();
		}
		
		
		for(i=0;i<highwayLeft.Length; i++){
			highwayLeft[i].Update();
		}
		
		for(i=0;i<highwayRight.Length; i++){
			highwayRight[i].Update();
		}

		for(i=0;i<bridge.Length; i++){
			bridge[i].Update();
		}


		for(i=0;i<bridgeLeft.Length; i++){
			bridgeLeft[i].Update();
		}

		
		for(i=0;i<bridgeRight.Length; i++){
			bridgeRight[i].Update();
		}
		
		
		for(i=0;i<windMill.Length; i++){
			windMill[i].Update();
		}
		
		for(i=0;i<windMillLeft.Length; i++){
			windMillLeft[i].Update();
		}
		
		for(i=0;i<tunnel.Length; i++){
			tunnel[i].Update();
		}
		
	}

	
}
