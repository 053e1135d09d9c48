/*
 * Holds one serializable skill entry: its name, an unlocked flag, a level count and per-level
 * unlock flags; the constructor calls LaunchStart on the given graph once for each level index
 * from 0 to nbDeLevels minus 1.
 */
using UnityEngine;

[System.Serializable]
public class CompetenceScienceScript{
	public string nomCompetence;
	public bool unlockedCompetence;
	public int levelMax;
	public bool[] levelsUnlocked;
	WMG_RandomGraph wmgrg;
	public bool upgrade;


	public CompetenceScienceScript(WMG_RandomGraph wmg_rg,string nomCompetence1,bool unlockedCompetence1=false,int nbDeLevels=0,bool upgrade1=false){
		upgrade = upgrade1;
		// Always six slots, whatever nbDeLevels is, so updateLevelOfCompetenceAuNiveauDuMenu
		// accepts only indices 0 to 5.
		levelsUnlocked = new bool[6];
		int levelIndex=-1;
		wmgrg = wmg_rg;
		nomCompetence = nomCompetence1;
		unlockedCompetence = unlockedCompetence1;
		for (int i = 0; i < nbDeLevels; i++) {
			levelIndex++;
			wmgrg.LaunchStart(nomCompetence,levelIndex,upgrade);
		}
		levelMax = nbDeLevels;

	}
	public void setup(WMG_RandomGraph wmg_rg){
		wmgrg = wmg_rg;

	}
	public void updateLevelOfCompetenceAuNiveauDuMenu(int levelUnlocked){
		levelsUnlocked[levelUnlocked]=true;
	}
}
