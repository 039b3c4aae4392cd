/*
 * Runs the scene that Program.BuildScene makes through PlayerLoop frames and checks the placed
 * track pieces and the tutorial's steps. The constructor clears the scene, and Scene stores the
 * level before building, because CarGameplay.Start reads it on the first frame. Anything a test
 * changes, such as prefab fields or trackT, has to happen after Scene and before Frames.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class JobTests
{
	// Each test starts from an empty scene.
	public JobTests()
	{
		// Removing only the roots is enough, because Destroy recurses into children, and the
		// returned array is a copy, so removing from the scene inside the loop is fine.
		foreach(Transform t in Object.FindObjectsOfType<Transform>().Where(t => t.parent==null))
			Object.Destroy(t.gameObject);
	}

	static loadGameBg Scene(int level)
	{
		PlayerPrefs.SetInt("CurrentLevel", level);
		Program.BuildScene();
		return (loadGameBg)Object.FindObjectOfType(typeof(loadGameBg));
	}

	static void Frames(int count)
	{
		for(int f=0; f<count; f++)
			PlayerLoop.RunFrame(0.1f);
	}

	[Fact]
	public void TrackPiecesStandAtTheirMarkers()
	{
		GameObject[] roots=Scene(2).trackpathNumber;
		// This is marker e_1, and its scale x is -1 because k=1 is odd. It is taken before the
		// frame so the test can compare against it later.
		Transform mirrored=roots[4].transform.GetChild(1);
		// The first frame runs Start, which loads the track.
		Frames(1);
		Stoper[] pieces=Object.FindObjectsOfType<Stoper>();
		// FindObjectsOfType returns components in creation order, so this is the order in which
		// the pieces were placed.
		Assert.Equal(new[]{"e_0","d_0","d_1","e_1","a_5","a_6","c_3"}, pieces.Select(p => p.gameObject.name));
		Assert.Equal(mirrored.position, pieces[3].transform.position);
		Assert.Equal(mirrored.rotation, pieces[3].transform.rotation);
		// The marker's scale is (-1, 1, 2), yet the piece is expected at (1, 1, 2).
		Assert.Equal(new Vector3(1, 1, 2), pieces[3].transform.localScale);
		Assert.Equal(new[]{DriveType.RII,DriveType.LL,DriveType.FL}, new[]{pieces[0],pieces[3],pieces[6]}.Select(p => p.trainDrive));
		Assert.Equal(new[]{false,false,false,false,false,false,true}, pieces.Select(p => p.dualCurve));
		Assert.Equal(new[]{false,true,true,false,false,false,false}, pieces.Select(p => p.speedSign.activeSelf));
		// speed60 is speedMats[4], which is the fifth material.
		Assert.Equal("speed60", pieces[2].speedSign.GetComponent<Renderer>().material.name);
		// After loading, none of the marker roots' transforms appear among the active objects.
		Assert.DoesNotContain(Object.FindObjectsOfType<Transform>(), t => roots.Contains(t.gameObject));
	}

	[Fact]
	public void CodeFieldsFollowTheirRules()
	{
		loadGameBg bg=Scene(1);
		foreach(GameObject prefab in new[]{bg.a[0],bg.c[0],bg.e[0]})
		{
			// Instantiate copies components memberwise, so a piece that never sets these fields
			// keeps "prefab" and 3.
			prefab.GetComponent<Stoper>().TrainSpeedLimit="prefab";
			prefab.GetComponent<Stoper>().matNmber=3;
		}
		// This is replaced before the first frame, when the track is read.
		bg.trackT[0]=new[]{"a_0_0_st_rc_SP_10","a_0_1_st_rc_SP_30","a_0_2_st_rc_SP_40","b_0_0_st_rc_SP_50","b_0_1_st_rc_SP_60",
			"d_0_0_st_rc_SP_80","d_0_1_st_rc_SP_100","a_0_3_st_rc_SP_120","a_0_4_st_rc_SP_70",
			"a_0_5_ST_RC_sp_80","a_0_6_St_rC_SP_80","c_0_0_st_rc_SP_fl","e_0_0_st_rc_SP_fr"};
		Frames(1);
		Stoper[] pieces=Object.FindObjectsOfType<Stoper>();
		// Speeds 10 to 120 map to indexes 0 to 7, and 70, which has no sign, maps to index 8,
		// "other".
		Assert.Equal(new[]{0,1,2,3,4,5,6,7,8}, pieces.Take(9).Select(p => p.matNmber));
		Assert.Equal("70", pieces[8].TrainSpeedLimit);
		// Only "ST" and "RC" show their parts; a lowercase "sp" keeps the prefab's speed.
		Assert.Equal(new[]{true,true,false}, new[]{pieces[9].stationStop,pieces[9].roadCrossingObj,pieces[9].speedSign}.Select(p => p.activeSelf));
		Assert.False(pieces[10].stationStop.activeSelf||pieces[10].roadCrossingObj.activeSelf);
		// c and e pieces show the sign but never read a speed.
		foreach(Stoper st in new[]{pieces[9],pieces[11],pieces[12]})
			Assert.Equal(("prefab",3), (st.TrainSpeedLimit,st.matNmber));
		Assert.True(pieces[12].speedSign.activeSelf);
	}

	[Fact]
	public void TutorialLocksHintsStepsAndEndsOnLevelOne()
	{
		Scene(1);
		Tutorial t=(Tutorial)Object.FindObjectOfType(typeof(Tutorial));
		CarGameplay gameplay=(CarGameplay)Object.FindObjectOfType(typeof(CarGameplay));
		// 38 frames is about 3.8 s, and the message bar is still hidden.
		Frames(38);
		Assert.Equal(new[]{false,false,false,false}, t.buttns.Append<UnityEngine.UI.Selectable>(t.slider).Select(c => c.interactable));
		Assert.True(gameplay._tutactive);
		Assert.False(t.msg_bar.activeSelf);
		// By frame 40, about 4 s, the first step shows and only the first button is unlocked.
		Frames(2);
		Assert.Equal("Touch camera icon to change camera view ", t.msg.text);
		Assert.True(t.msg_bar.activeSelf);
		Assert.Equal(new[]{true,false,false,false}, t.pointer.Select(p => p.activeSelf));
		Assert.Equal(new[]{true,false,false}, t.buttns.Select(b => b.interactable));
		t.next();
		Assert.Equal("Total number of Station Parkings left to reached", t.msg.text);
		Assert.Equal(new[]{true,false,true,false}, t.pointer.Select(p => p.activeSelf));
		t.next();
		Assert.Equal("Keep an eye on speed to avoid collisions", t.msg.text);
		Assert.Equal(new[]{true,false,false,true}, t.pointer.Select(p => p.activeSelf));
		// The third next ends the tutorial: it hides the object, clears _tutactive and unlocks all
		// controls.
		t.next();
		Assert.False(t.gameObject.activeSelf);
		Assert.False(gameplay._tutactive);
		Assert.True(t.slider.interactable&&t.buttns.All(b => b.interactable));
		// A next after the end leaves the last message and pointers as they were.
		t.next();
		Assert.Equal("Keep an eye on speed to avoid collisions", t.msg.text);
		Assert.Equal(new[]{true,false,false,true}, t.pointer.Select(p => p.activeSelf));
		Assert.False(t.gameObject.activeSelf);
	}

	[Fact]
	public void TutorialStaysOffOnOtherLevels()
	{
		Scene(3);
		Tutorial t=(Tutorial)Object.FindObjectOfType(typeof(Tutorial));
		// On level 3, Start leaves _tutactive false, so after about 4 s the controls stay unlocked
		// and no message appears.
		Frames(40);
		Assert.True(t.slider.interactable&&t.buttns.All(b => b.interactable));
		Assert.False(t.msg_bar.activeSelf);
		Assert.False(((CarGameplay)Object.FindObjectOfType(typeof(CarGameplay)))._tutactive);
	}
}
