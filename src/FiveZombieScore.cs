/*
 * When FiveZombieScoreEvent runs, it adds score and spawns the +2 popup two units above the last
 * point FiveZombieControl recorded, found on this object or a parent.
 */
using UnityEngine;

public class FiveZombieScore : MonoBehaviour {
	
	private GameObject _fiveZombieScore;
	private FiveZombieControl fiveZombieControl;
	
	
	void Awake () {
		_fiveZombieScore = Resources.Load("Prefabs/FiveZombieScore+2", typeof(GameObject))as GameObject;
		fiveZombieControl = GetComponentInParent<FiveZombieControl>();
	}
	
	void FiveZombieScoreEvent () {
		Vector3 adjust = new Vector3(0, 2, 0);
		Score.NearMedScoring();
		Instantiate(_fiveZombieScore, (fiveZombieControl.HitPoint + adjust), Quaternion.identity);
		
	}
}
