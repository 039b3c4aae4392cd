/*
 * Builds the level's track from text codes. loadTrack takes the row of trackT for
 * CarGameplay.currentlevel and splits each code on underscores. For each code it clones a prefab
 * at a child of one of the trackpathNumber anchor objects and sets up the clone's Stoper from the
 * remaining fields. It then destroys every anchor object. The anchors serve only as placement
 * templates, so loading must finish before deleteExtraTrack runs, and a second call would find
 * them destroyed.
 */
using UnityEngine;

public class loadGameBg : MonoBehaviour {
	CarGameplay carGameplay;
	/// <summary>
	/// The five prefab arrays, chosen by the code's first field: "a" picks a, "b" picks b, "c"
	/// picks c, "d" picks d, and any other letter picks e.
	/// </summary>
	public GameObject[] a,b,c,d,e;
	/// <summary>
	/// Points to whichever of a to e the current code selects; overwritten on each iteration.
	/// </summary>
	GameObject[] prefabs;
	/// <summary>
	/// Anchor parents, one per prefab array in the same a-to-e order; each child gives the
	/// position, rotation, scale and name for one piece.
	/// </summary>
	public GameObject[] trackpathNumber;	
	/// <summary>
	/// The row index is currentlevel minus one, so level 3 loads trackT[2], which holds seven
	/// pieces; each code is split into fields as read by loadTrack.
	/// </summary>
	public string[][] trackT={// first indexing is for loading levels  ,second is for track to load current level
	

	new string[]{"a_0_3_ST_rc_sp","a_0_4_st_RC_SP_80","b_0_2_st_rc_sp","b_0_3_st_rc_SP_50","a_0_9_st_rc_SP_80","c_0_2_st_rc_sp_fl","c_0_3_st_rc_sp_rl",
		"a_0_5_st_rc_sp","a_0_6_st_rc_SP_40","e_1_1_st_rc_sp_fl",
			"d_0_0_st_rc_SP_30", "d_0_1_st_rc_SP_80","e_0_0_st_rc_sp_rl", "a_0_1_st_rc_sp","a_0_0_st_rc_SP_100",
			"c_0_0_st_rc_sp_fl"
		},

	new string[]{"e_0_0_st_rc_sp_RL","d_0_0_st_rc_SP_40","d_0_1_st_rc_SP_60","e_1_1_st_rc_sp_RR","a_0_5_st_rc_sp","a_0_6_st_rc_sp","c_0_3_st_rc_sp_fl" 

		},

	new string[]{"c_0_1_st_rc_sp_fl","a_0_3_st_rc_SP_10","a_0_4_st_RC_SP_60","b_0_2_st_rc_SP_50","b_0_3_st_rc_spqq","a_0_9_st_rc_sp","c_0_2_st_rc_sp_fl" 

		},

		 new string[]{"c_0_3_st_rc_sp_fl","a_0_5_st_rc_SP_30","a_0_6_st_rc_SP_60","e_1_1_st_rc_sp_fl","d_0_0_st_rc_SP_80",
			"d_0_1_st_rc_SP_60","e_0_0_st_rc_sp_rl","a_0_1_st_rc_SP_30", "a_0_0_st_rc_sp","c_0_0_st_rc_sp_fl"

		},

		new string[]{"e_1_1_st_rc_sp_fr","a_0_6_st_rc_SP_40","a_1_5_st_RC_SP_80","c_0_3_ST_rc_sp_fl","a_0_10_st_RC_SP_100",
			"a_1_11_st_RC_SP_60","e_1_4_st_rc_sp_fr","d_0_2_ST_rc_SP_100",
			"e_0_5_st_rc_sp_rr","c_0_5_ST_rc_sp_fl","e_1_6_ST_rc_sp_fl","d_0_15_st_rc_sp","e_1_8_st_rc_sp_fr","c_0_6_st_rc_sp_fl","d_0_3_st_rc_sp",
			"d_0_4_st_rc_sp","b_0_7_st_rc_sp"
		},
		
		new string[]{"a_0_7_st_rc_sp","a_1_8_st_RC_SP_100","b_1_1_ST_rc_SP_60","c_0_1_ST_rc_sp_fl","a_1_2_st_RC_SP_100",
			"b_1_0_ST_rc_SP_80","e_0_2_ST_rc_sp_fr","e_1_3_ST_rc_sp_rr","c_0_0_ST_rc_sp_rr","a_0_0_st_rc_sp","a_0_1_st_rc_sp","e_0_0_st_rc_sp_fl",
			
			"d_0_0_st_rc_sp","d_0_1_st_rc_sp",
			"e_1_1_st_rc_sp_rl","a_0_6_st_rc_sp","a_0_5_st_rc_sp","c_0_3_st_rc_sp_fr"	
		},
		
		new string[]{"e_1_10_st_rc_sp_fr","d_0_13_st_rc_SP_80",
			"e_1_11_ST_rc_sp_rl","e_1_16_ST_rc_sp_rl",
			"d_0_11_ST_rc_SP_80","d_1_10_st_rc_SP_100","e_1_12_ST_rc_sp_fr","d_1_6_ST_rc_SP_80",
			"e_1_13_ST_rc_sp_rr","e_1_14_ST_rc_sp_fr","d_0_12_st_rc_sp","b_0_8_st_rc_sp","b_0_5_st_rc_sp",
			"c_0_2_st_rc_sp_rl","a_0_9_st_rc_sp","b_0_3_st_rc_sp","b_0_2_st_rc_sp","a_0_4_st_rc_sp","a_0_3_st_rc_sp","c_0_1_st_rc_sp_rl"
		},
		
		
		
		new string[]{
			"d_1_6_st_rc_SP_80",
			
			"e_1_12_st_rc_sp_rr",
			"d_0_11_ST_rc_SP_100","d_1_10_ST_rc_SP_80","e_1_16_ST_rc_sp_fr",
			"e_1_11_ST_rc_sp_fr","d_0_13_ST_rc_SP_100","e_1_10_ST_rc_sp_rl",
			
			"b_1_4_ST_rc_SP_120","b_1_9_ST_rc_SP_100",	
			"e_0_15_st_rc_sp_fl", "d_0_14_st_rc_SP_30", "e_0_18_st_rc_sp_fl", "b_0_11_st_rc_sp",
			"b_0_12_st_rc_sp","a_0_13_st_rc_sp","a_0_12_st_rc_sp","b_0_10_st_rc_sp",
			"e_0_17_st_rc_sp_fl", "d_0_9_st_rc_sp",
			"c_0_7_st_rc_sp_rl"
		},
			
		new string[]{"d_0_16_st_rc_sp_60",
			"d_0_14_st_rc_SP_80","e_0_18_st_rc_sp_fl","b_1_11_ST_rc_SP_120","b_0_12_ST_rc_sp",
			"a_0_13_st_RC_sp","a_0_12_st_RC_sp","b_1_10_ST_rc_SP_80", "e_0_17_st_rc_sp_fl", "d_0_9_st_rc_SP_50", 
			"c_0_7_st_rc_sp_rl", "c_0_6_st_rc_sp_rl","e_1_8_st_rc_sp_rl","d_0_15_st_rc_sp",
			"e_1_6_st_rc_sp_rr","c_0_5_st_rc_sp_rr","e_1_5_st_rc_sp_fr","d_0_2_st_rc_sp",
			
			"e_1_4_st_rc_sp_rr"
		},

		new string[]{"c_0_3_st_rc_sp_fl", "a_1_10_st_rc_SP_60", "a_1_11_st_RC_SP_120","e_1_4_st_rc_sp_fr","d_0_2_ST_rc_SP_100","e_0_5_st_rc_sp_rr",
			"c_0_5_ST_rc_sp_fl",
			"e_1_6_ST_rc_sp_fr","e_0_7_st_rc_sp_fl", "e_1_8_ST_rc_sp_fr","c_0_6_ST_rc_sp_fr", "c_0_7_ST_rc_sp_fr", "d_1_9_st_rc_SP_50",
			"e_0_17_st_rc_sp_rr",
			
			"b_0_10_st_rc_sp","a_0_12_st_rc_sp", "a_0_13_st_rc_sp", "b_0_11_st_rc_sp", "b_0_12_st_rc_sp",
			"e_0_18_st_rc_sp_rr","d_0_14_st_rc_sp","e_0_15_st_rc_sp_fr","b_0_9_st_rc_sp",
			"b_0_4_st_rc_sp","e_1_10_st_rc_sp_fr","d_0_13_st_rc_sp","e_1_11_st_rc_sp_fr"
		},

			new string[]{"e_1_1_st_rc_sp_fr", "d_0_1_st_rc_sp", "d_0_0_st_rc_SP_50", "e_0_0_st_rc_sp_rr",
			
			"a_0_1_st_rc_SP_50","a_0_0_st_rc_SP_60", "c_0_0_st_rc_sp_fl", "e_1_3_st_rc_sp_fr","e_0_2_st_rc_sp_rr","b_1_0_st_rc_SP_50",
			"a_0_2_st_rc_SP_30", "c_0_1_st_rc_sp_fr"	
		},

		new string[]{"a_0_2_st_rc_SP_50", 
			
			"b_1_0_st_rc_SP_40", "e_0_2_st_rc_sp_fl", 
			
			"e_1_3_st_rc_sp_rl", "c_0_0_st_rc_sp_rr", "a_0_0_st_rc_SP_80", "a_0_1_st_RC_SP_60", "e_0_0_st_rc_sp_fr",
			
			"d_1_0_ST_rc_SP_100","d_1_1_ST_rc_SP_80", 
			"e_1_1_st_rc_sp_rr","a_0_6_st_rc_SP_40","a_0_5_st_rc_sp","c_0_3_st_rc_sp_fr"},

		new string[]{"c_0_1_st_rc_sp_fr", "a_0_2_st_rc_SP_80", "b_1_0_ST_rc_SP_60", "e_0_2_st_rc_sp_fl","e_1_3_st_rc_sp_rl","c_0_0_ST_rc_sp_rr",
		"a_0_0_st_RC_SP_60",
			"a_0_1_st_rc_sp", "e_0_0_st_rc_sp_fl", "d_1_0_ST_rc_SP_100", "d_0_1_ST_rc_SP_80","e_1_1_st_rc_sp_rl","a_0_6_st_rc_SP_60",
			"a_0_5_st_rc_sp","c_0_3_st_rc_sp_fr"				
			},	

		new string[]{"a_0_6_st_rc_sp","a_1_5_st_RC_SP_50","c_0_3_st_rc_sp_fl", "a_0_10_st_RC_SP_120", "a_0_11_ST_rc_SP_80","e_1_4_st_rc_sp_fr",
			"d_0_2_st_rc_SP_50", "e_0_5_ST_rc_sp_rr",
			"c_0_5_st_rc_sp_fl","e_1_6_ST_rc_sp_fr","e_0_7_st_rc_sp_fr","e_1_8_st_rc_sp_fr"				
		},
		
		new string[]{"e_0_0_st_rc_sp_rr","d_0_0_st_rc_sp","d_0_1_ST_rc_SP_80","e_1_1_st_rc_sp_rl",
			"a_0_6_ST_rc_SP_50",
			"a_1_5_st_rc_SP_80", "c_0_3_ST_rc_sp_fr", "c_0_2_ST_rc_sp_rr", "a_1_9_st_RC_SP_100", "b_0_3_ST_rc_SP_120",
			"b_1_2_ST_rc_SP_100",
			"a_0_4_st_rc_sp","a_0_3_st_rc_sp","c_0_1_st_rc_sp_fr"					
		},

		new string[]{"a_0_7_st_rc_SP_50","a_0_8_st_rc_SP_80","b_1_1_ST_rc_SP_50",
			"c_0_1_st_rc_sp_fr",
			"a_0_3_st_rc_SP_60", 
			"a_1_4_st_rc_SP_120","b_0_2_ST_rc_sp","b_0_3_ST_rc_SP_80",
		  "a_0_9_st_rc_sp","c_0_2_st_rc_sp_fr"	
		},
		
		new string[]{"e_1_9_st_rc_sp_rl","d_0_5_st_rc_sp","b_1_7_ST_rc_SP_60","d_0_3_ST_rc_SP_100","d_1_4_st_rc_SP_80",
			"c_0_6_ST_rc_sp_rr","e_1_8_st_rc_sp_rl","d_1_15_st_rc_SP_60",
			"e_1_6_st_rc_sp_rr","c_0_5_st_rc_sp_rr","e_0_5_st_rc_sp_fr","d_0_2_st_rc_sp",
			"e_1_4_st_rc_sp_fr"			
		},
		
		new string[]{"d_0_15_st_rc_SP_40",
			"e_1_6_st_rc_sp_rl", "c_0_5_ST_rc_sp_rr", "e_0_5_st_rc_sp_fl", "d_1_2_ST_rc_SP_100",
			"e_1_4_st_rc_sp_fl",
			
			"a_1_11_st_RC_SP_80","a_1_10_ST_rc_SP_100","c_0_3_ST_rc_sp_rr",
			"a_1_5_st_rc_SP_60","a_0_6_st_rc_sp","e_1_1_st_rc_sp_rl"
				
			},
			
			new string[]{
			"d_0_14_st_rc_SP_60",
			"e_0_15_ST_rc_sp_rl","b_1_9_ST_rc_SP_120","b_0_4_ST_rc_sp","e_1_10_ST_rc_sp_fr",
			"d_1_13_st_rc_SP_60","e_1_11_st_rc_sp_rl","e_1_16_ST_rc_sp_rl","d_1_10_ST_rc_SP_120",
			"d_0_11_ST_rc_SP_80","e_1_12_st_rc_sp_fl","d_0_6_st_rc_sp","e_1_13_st_rc_sp_fr"	
		},
		new string[]{
			"d_0_12_st_rc_SP_80",
			"e_1_14_ST_rc_sp_rr","e_1_13_st_rc_sp_fl","d_0_6_ST_rc_SP_120","e_1_12_st_rc_sp_rl",
			"d_0_11_ST_rc_SP_100","d_1_10_st_rc_SP_80","e_1_16_ST_rc_sp_fr",
			"e_1_11_ST_rc_sp_fr","d_0_13_ST_rc_SP_100","e_1_10_st_rc_sp_rl",
			"b_1_4_ST_rc_SP_120","b_0_9_ST_rc_SP_60","e_0_15_st_rc_sp_fl", "d_0_14_st_rc_sp"
		
		},
		new string[]{"","","","","","","","","","","","","","",""}
			
	};


	public void loadTrack()
	{
		// CarGameplay must be on the same GameObject, since it is fetched with GetComponent and
		// supplies the level number.
		carGameplay=GetComponent<CarGameplay>();
	
			for(int i=0;i<trackT[carGameplay.currentlevel-1].Length;i++)
		{
			GameObject clone;
			string code=trackT[carGameplay.currentlevel-1][i];
			// Trace of "a_0_4_st_RC_SP_80": type 0, prefab a[0], placed at child 4 of
			// trackpathNumber[0]. stoper is false because "st" is lowercase, RoadCrossing and
			// speedLimit are true, TrainSpeedLimit is "80" and matNmber is 5.
			string[] spp=code.Split('_');
			// type indexes trackpathNumber in the same order that prefabs picks the array, so the
			// two must stay aligned.
			int type=spp[0]=="a"?0:spp[0]=="b"?1:spp[0]=="c"?2:spp[0]=="d"?3:4;
			prefabs=spp[0]=="a"?a:spp[0]=="b"?b:spp[0]=="c"?c:spp[0]=="d"?d:e;
			clone=Instantiate(prefabs[int.Parse(spp[1])],trackpathNumber[type].transform.GetChild(int.Parse(spp[2])).position,trackpathNumber[type].transform.GetChild(int.Parse(spp[2])).rotation);
			// Only x takes its absolute value, so an anchor flipped with a negative x scale still
			// places the clone unflipped on x; y and z are copied unchanged.
			Vector3 scale=new Vector3(Mathf.Abs(trackpathNumber[type].transform.GetChild(int.Parse(spp[2])).localScale.x)
				,trackpathNumber[type].transform.GetChild(int.Parse(spp[2])).localScale.y,
				trackpathNumber[type].transform.GetChild(int.Parse(spp[2])).localScale.z);
			// The clone takes the anchor child's name, so the piece keeps that name after the
			// anchors are destroyed.
			clone.name=trackpathNumber[type].transform.GetChild(int.Parse(spp[2])).gameObject.name;
			clone.transform.localScale=scale;
			
			Stoper st=clone.GetComponent<Stoper>();
			
			// Flag fields compare case-sensitively: only uppercase "ST", "RC" and "SP" set them,
			// and lowercase leaves them false.
			st.stoper=spp[3]=="ST";
			st.RoadCrossing=spp[4]=="RC";
			st.speedLimit=spp[5]=="SP";
			// For c and e pieces, field 6 is a drive type rather than a speed, and dualCurve is
			// set only for c.
			if(spp[0]=="c"||spp[0]=="e")
			{
				// Mapping: "fl" gives FL, "fr" gives FR, "rl" gives RL, "rr" gives RR, uppercase
				// "RR" gives LL, and anything else, such as "RL" or "FR", falls to RII.
				st.trainDrive=spp[6]=="fl"?DriveType.FL:spp[6]=="fr"?DriveType.FR:spp[6]=="rl"
				?DriveType.RL:spp[6]=="rr"?DriveType.RR:spp[6]=="RR"?DriveType.LL:DriveType.RII;
				if(spp[0]=="c")
					st.dualCurve=true; 
				else
					st.dualCurve=false;
			}
			else
			{
				
			// For a, b and d pieces, field 6 is read only when the speed-limit flag is set;
			// "d_0_16_st_rc_sp_60" therefore ignores its 60.
			if(st.speedLimit)
			{
				st.TrainSpeedLimit=spp[6];
				// matNmber numbers the speeds 10, 30, 40, 50, 60, 80, 100 and 120 as 0 to 7; any
				// other text gives 8.
				if(spp[6]=="10")
				st.matNmber=0;
				else if(spp[6]=="30")
					st.matNmber=1;
				else if(spp[6]=="40")
					st.matNmber=2;			
				else if(spp[6]=="50")
					st.matNmber=3;
				else if(spp[6]=="60")
					st.matNmber=4;
				else if(spp[6]=="80")
					st.matNmber=5;
				else if(spp[6]=="100")
					st.matNmber=6;
				else if(spp[6]=="120")
					st.matNmber=7;
				else 
					st.matNmber=8;
				}
			}
			// Runs once per clone, after all of its Stoper fields for this code are assigned.
			st.loadIngStopperSetUp();
		}
	// Runs only after all pieces are cloned, since each iteration reads the anchors.
	deleteExtraTrack();
	}
public void deleteExtraTrack()
{
	// Destroys each whole anchor parent, its children included.
	for(int i=0;i<trackpathNumber.Length;i++)
	{
		Destroy(trackpathNumber[i]);
	}
}

}
