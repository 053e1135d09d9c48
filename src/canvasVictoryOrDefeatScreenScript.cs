/*
 * Fills the end-of-game panel. changetitle sets the title, button text and score line from the two
 * victory conditions and saves a local best score in PlayerPrefs. For levels above 90 it also
 * shows the high-score button and calls PostScore, which reports a win to a Google Play Games
 * leaderboard through Social.ReportScore and then fetches the world best, or shows a connect
 * prompt when not signed in. Most texts come from langageGestionScript; a few are hard-coded
 * French or English chosen by langageGestionScript.langage. loadUnlockScreen leaves the panel for
 * a scene picked from level and outcome.
 */
using UnityEngine;
using UnityEngine.UI;

public class canvasVictoryOrDefeatScreenScript : MonoBehaviour {
	public Text texteDeFinTitre;
	public Text sousTexteDeFin;

	bool victoireVillesVertes;
	bool victoirePays1st;

	public Text TextBoutonNextVictoryScreen;

	/// <summary>
	/// Score shown and saved; PeindreSurMAP_Script passes its slot 1 city count here.
	/// </summary>
	int score;

	public Text textedebug;

	public GameObject boutonGameObjectHighScore;

	public Text boutonHighScoreText;

	public Text textdebug;

	/// <summary>
	/// Lost if either condition fails. If only the city goal failed, the score line gets the target
	/// appended, as in "Your score : 12 / 20"; if the country goal failed, the line names the
	/// country and adds the city shortfall when that failed too.
	/// </summary>
	public void changetitle(bool victoryVillesVertes1, int score1, int objectifvillevertes, bool victoryPaysFirst1, string nomdupays, int positionpays){
		score=score1;
		
		victoireVillesVertes=victoryVillesVertes1;
		victoirePays1st=victoryPaysFirst1;
		if(!victoireVillesVertes || !victoirePays1st){
			texteDeFinTitre.color=new Color32(255,0,0,255);
			TextBoutonNextVictoryScreen.text=langageGestionScript.returnWordingInRightLangage("TextBoutonNextVictoryScreen_Echec");
			texteDeFinTitre.text=langageGestionScript.returnWordingInRightLangage("titrePerdu");
			if(victoirePays1st){//si l'échec vient bien de la détention des villes vertes
				onIndiqueLeScoreEtSilGagneLeRecord();
				sousTexteDeFin.text+=" / "+objectifvillevertes;

			}else{


				// This assignment replaces the score line rather than appending to it.
				sousTexteDeFin.text=nomdupays+" "+langageGestionScript.returnWordingInRightLangage("EchecPaysPasPremier");

				if(!victoireVillesVertes){
					sousTexteDeFin.text+="\n"+langageGestionScript.returnWordingInRightLangage("EchecNbVillesVertes")+score+" / "+objectifvillevertes;
				}
			}
		}else{
			TextBoutonNextVictoryScreen.text=langageGestionScript.returnWordingInRightLangage("TextBoutonNextVictoryScreen_Victoire");//passer au niveau suivant, 
			texteDeFinTitre.text=langageGestionScript.returnWordingInRightLangage("titreGagne");
			//le texte sera l'affichage du score
			onIndiqueLeScoreEtSilGagneLeRecord();
			
		}
		// Only levels above 90 show the high-score button and post online.
		if(difficultyScreenScript.levelChoisi>90){
			boutonGameObjectHighScore.SetActive(true);

			PostScore();


		}else{
			boutonGameObjectHighScore.SetActive(false);
		}
		
		
	}


	/// <summary>
	/// Any language value other than exactly "French" falls back to English, as in the other
	/// bilingual texts here.
	/// </summary>
	public void mettreTexteEnCoursDeChargement(){
		if(langageGestionScript.langage=="French"){
			boutonHighScoreText.text="High Score\n- en cours de chargement -";
		}else{
			boutonHighScoreText.text="High Score\n- Loading -";
		}
	}

	/// <summary>
	/// Only a win is reported; after a loss a signed-in player just gets the world best fetched.
	/// Without beenauthenticatehedalready either way, the button text invites the player to
	/// connect.
	/// </summary>
	public void PostScore(){

		
		if(victoireVillesVertes && victoirePays1st){ //if you won you can send your score to the public
			if(EnergyWarsGooglePlayGamesStaticScript.beenauthenticatehedalready)
			{

				mettreTexteEnCoursDeChargement();
				boutonGameObjectHighScore.SetActive(true);
				
				// Default value; both branches of the daily check below reassign it.
				string leaderboardtouse=GPGSIds.leaderboard_high_score_normal_mode;
				
				
				if(uneDifficulteClasseScript.defidaily==false){
					leaderboardtouse=GPGSIds.leaderboard_high_score_normal_mode;//leaderboard de la campagne
				}else{
					leaderboardtouse=GPGSIds.leaderboard_high_score_daily_challenge;//leaderboard du défi du jour
				}
				
				
				// On success the world best is fetched for display; on failure the button text
				// asks the player to retry.
				Social.ReportScore(score,leaderboardtouse, (bool success) => {
					if(success){
						
						recherchemeilleurScorePourLafficher();

					}else{
						
						if(langageGestionScript.langage=="French"){
							boutonHighScoreText.text="Echec d'envoi de votre score. Veuillez réessayer.";
						}else{
							boutonHighScoreText.text="Failed to send your score. retry ?";
						}
					}
					
				});
				
				
			}else{
				mettreNeedToConnect();
			}

		}else{
			if(EnergyWarsGooglePlayGamesStaticScript.beenauthenticatehedalready)
			{
				
				recherchemeilleurScorePourLafficher();
				
			}else{
				mettreNeedToConnect();
			}
		}

		
	}

	/// <summary>
	/// The daily challenge and campaign use separate fetch calls, chosen by defidaily, each given
	/// this panel.
	/// </summary>
	public void recherchemeilleurScorePourLafficher(){
		if(uneDifficulteClasseScript.defidaily==true){
			EnergyWarsGooglePlayGamesStaticScript.fetchScoreOfTheDay(true,this, false);
		}else{
			EnergyWarsGooglePlayGamesStaticScript.fetchScore(true,this, false);
		}
	}

	/// <summary>
	/// When signed in, appends the world-best line and sets the button to offer the leaderboard;
	/// otherwise shows the connect prompt.
	/// </summary>
	public void displayBestScore_AndRankPlayer(){//for ios
		if(EnergyWarsGooglePlayGamesStaticScript.beenauthenticatehedalready)
		{
			showbestscore();
			ecrireRankDuJoueur();
		}else{
				mettreNeedToConnect();
		}
		
	}

	public void mettreNeedToConnect(){
		if(langageGestionScript.langage=="French"){
			boutonHighScoreText.text="Afficher le meilleur score mondial";
		}else{
			boutonHighScoreText.text="Display world's best score";
		}
	}

	/// <summary>
	/// The stored world best is compared as a string with the score's text: equal values
	/// congratulate the player, others challenge them. Lines are appended to the existing sub-text.
	/// </summary>
	public void showbestscore(){

		if(uneDifficulteClasseScript.defidaily==true){
			string worldsbestscore=EnergyWarsGooglePlayGamesStaticScript.worldsBestScoreOfTheDay;
			if(langageGestionScript.langage=="French"){
				if(worldsbestscore!=score.ToString()){
					sousTexteDeFin.text+="\nBattez le meilleur score mondial au jeu du jour : "+worldsbestscore+" villes vertes";
				}else{
					sousTexteDeFin.text+="\nBravo !\nVous avez fait le meilleur score mondial au jeu du jour ! ";
				}
			}else{
				if(worldsbestscore!=score.ToString()){
					sousTexteDeFin.text+="\nBeat today's task world's best score :"+EnergyWarsGooglePlayGamesStaticScript.fetchScoreOfTheDay(false, null, false) +" green cities";
				}else{
					sousTexteDeFin.text+="\nCongratulations !\nYou did today's task world's best score !";
				}
			}
		}else{
			string worldsbestscore=EnergyWarsGooglePlayGamesStaticScript.worldsHighestScore;
			if(langageGestionScript.langage=="French"){
				if(worldsbestscore!=score.ToString()){
					sousTexteDeFin.text+="\nBattez le meilleur score mondial : "+worldsbestscore+" villes vertes";
				}else{
					sousTexteDeFin.text+="\nBravo !!\nVous avez fait le meilleur score mondial !";
				}
			}else{
				if(worldsbestscore!=score.ToString()){
					sousTexteDeFin.text+="\nBeat the world's best score :"+worldsbestscore+" green cities";
				}else{
					sousTexteDeFin.text+="\nCongratulations !!\nYou beat the world's best score!";
				}
			}
		}
		
	}

	public void ecrireRankDuJoueur(){
		if(langageGestionScript.langage=="French"){
			boutonHighScoreText.text="Afficher Google play ?";
		}else{
			boutonHighScoreText.text="Display Google Play ?";
		}
	}

	/// <summary>
	/// Opens the leaderboard UI when signed in; otherwise starts sign-in and shows the loading
	/// text.
	/// </summary>
	public void showLeaderboard(){
		if(EnergyWarsGooglePlayGamesStaticScript.beenauthenticatehedalready){
			Social.ShowLeaderboardUI();
		}else{
			EnergyWarsGooglePlayGamesStaticScript.authenticateToGooglePlay(true, false, this, null, false);
			mettreTexteEnCoursDeChargement();
		}
	}

	/// <summary>
	/// Keys: above level 90, "l1000" for the daily challenge and "l999" otherwise; below that, "l"
	/// plus the start level saved under "h", such as "l4". A missing key reads as 0, and a tie does
	/// not overwrite. Replaces sousTexteDeFin, so callers append after it.
	/// </summary>
	public void onIndiqueLeScoreEtSilGagneLeRecord(){
		int leveldemarrage=(PlayerPrefs.GetInt("h"));
		int highscore=0;


		if(difficultyScreenScript.levelChoisi>90){
			if(uneDifficulteClasseScript.defidaily){
				highscore= PlayerPrefs.GetInt("l1000");
			}else{
				highscore= PlayerPrefs.GetInt("l999");
			}
		}else{
			highscore = PlayerPrefs.GetInt("l"+leveldemarrage.ToString());
		}
		if (highscore<score)
			{
			if(difficultyScreenScript.levelChoisi>90){
				if(uneDifficulteClasseScript.defidaily){
					PlayerPrefs.SetInt ("l1000", score);
				}else{
					PlayerPrefs.SetInt("l999", score);
				}
			}else{
				PlayerPrefs.SetInt ("l"+leveldemarrage.ToString(), score);
			}

			if(langageGestionScript.langage=="French"){
				sousTexteDeFin.text="score battu ! : "+score;
			}else{
				sousTexteDeFin.text="High score beaten ! : "+score;
			}
		}else{
			if(langageGestionScript.langage=="French"){
				sousTexteDeFin.text="Votre score : "+score;
			}else{
				sousTexteDeFin.text="Your score : "+score;
			}
		}
	}
	
	/// <summary>
	/// Game references are cleared before the load; outside levels 10 and above, a win goes to
	/// scene 3 and a loss to scene 1.
	/// </summary>
	public void loadUnlockScreen(){

		GameItselfScript.instance.nullify();//déréférenciation des objets pour libérer le garbage collector
		if(difficultyScreenScript.levelChoisi>=10){//on ferme vers la liste des niveaux si on est en mode expert
			Application.LoadLevel(0);
		}else if((victoireVillesVertes && victoirePays1st)){
			Application.LoadLevel(3);
		}else{
			Application.LoadLevel(1);
		}
		
	}
}
