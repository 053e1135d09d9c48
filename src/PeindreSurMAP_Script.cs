/*
 * Paints city dots into a CPU-side copy of a texture's pixels and keeps lit-city counts for three
 * colour slots. setupPeindreSurMap must run first: it stores the countries and the target texture,
 * copies its pixels into DestPixels and allocates the per-colour counters.
 * nouvellesVillesApparaissent is called once per country and, for each slot, adds cities through
 * apparition or removes them through disparition, updating global, per-colour and per-country
 * counts. After as many calls as tousLesPays has entries, it uploads the pixel copy if anything
 * changed, refreshes the lit-cities display and pie chart, and rolls over the yearly white-city
 * tallies. checkIfJoueurAGagned and disparitionViaOuragan read and change the same counters.
 */
using UnityEngine;
using System.Collections.Generic;

public class PeindreSurMAP_Script : MonoBehaviour {
	public countryClass[] tousLesPays;
	private Texture2D laTextureSurLaquellePeindreLesPointsDeVilles;
	private Vector2 pixelUV;
	public Texture2D[]		BrushTexture;
	/// <summary>
	/// Working copy of the city texture, row-major with index x + y*width; alpha 0 marks an empty
	/// spot, and edits reach the texture only when the round end in nouvellesVillesApparaissent
	/// uploads them.
	/// </summary>
	private Color32[]		DestPixels;
	
	public Texture2D TextureDesPaysEnCouleurs;

	public int nbTotalDeVillesActuellementAllumees=0;

	/// <summary>
	/// Lit cities per colour slot, indices 0 to 2; null until setupPeindreSurMap allocates it.
	/// </summary>
	public int[] nbTotalVillesAllumeesParCouleur;

	public btLitCities btLitCitiesScript;

	/// <summary>
	/// Set once the end panel has been launched, so checkIfJoueurAGagned shows it at most once.
	/// </summary>
	bool victoireOuDefanteLaunched=false;
	public GameObject panelEndGame;
	public canvasVictoryOrDefeatScreenScript panelEndGameScript;
	
	public WMG_X_Tutorial WMG_X_TutorialScript;

	int levelActuel;

	/// <summary>
	/// Slot 0 counts planned to light or vanish in the current round; calculGrowtProductionFossile
	/// copies them into the AnPasse fields and zeroes them.
	/// </summary>
	int villesBlanchesPrevuesPourSAllumer=0;
	int villesBlanchesPrevuesPourDisparaitre=0;

	int villesBlanchesPrevuesPourSAllumerAnPasse=0;
	int villesBlanchesPrevuesPourDisparaitreAnPasse=0;

	static PeindreSurMAP_Script _instance;
	/// <summary>
	/// Set when any slot asked for a non-zero change this round; it decides whether the SetPixels32
	/// and Apply upload runs at round end.
	/// </summary>
	bool isThereAtLastOneChangeOnTheCitiesMap=false;

	/// <summary>
	/// Lazy accessor: when Awake has not registered an instance it searches the scene and marks the
	/// found GameObject to survive scene loads; only this path calls DontDestroyOnLoad.
	/// </summary>
	public static PeindreSurMAP_Script instance{
		
		get{
			if( _instance == null ){
				_instance = (PeindreSurMAP_Script)FindObjectOfType(typeof(PeindreSurMAP_Script));
				
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// The first instance to wake is kept and the GameObject of any later one is destroyed.
	/// </summary>
	void Awake() { 
		if( _instance == null ) {
			_instance = this;
		}else if( this != _instance ){
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Must run before any painting or counting; it snapshots the texture's pixels into DestPixels
	/// and reads the saved value under key "h" into levelActuel.
	/// </summary>
	public void setupPeindreSurMap(countryClass[] tousLesPays1,Texture2D laTextureSurLaquellePeindreLesPointsDeVilles1  ){
		tousLesPays=tousLesPays1;
		laTextureSurLaquellePeindreLesPointsDeVilles=laTextureSurLaquellePeindreLesPointsDeVilles1;
		DestPixels=laTextureSurLaquellePeindreLesPointsDeVilles.GetPixels32();
		nbTotalVillesAllumeesParCouleur=new int[3];

		levelActuel=(PlayerPrefs.GetInt("h"));
		
	}


	/// <summary>
	/// White cities that apparition gave up on during the current nouvellesVillesApparaissent call;
	/// reset at its start and returned at its end.
	/// </summary>
	int villesBLANCHESQuiNontPasPuSeclairer=0;
	/// <summary>
	/// Counts nouvellesVillesApparaissent calls; when it reaches tousLesPays.Length it returns to 0
	/// and the round-end work runs.
	/// </summary>
	int compteurPays=0;

	/// <summary>
	/// Latches true once any city has been lit, so the end panel cannot open before the first city
	/// lights.
	/// </summary>
	bool aumoinsUneVilleAllumee=false;

	/// <summary>
	/// Each row of the table from the country's lighting manager is [count, 0 to appear or other to
	/// vanish] for the colour slot of the same index. Returns the number of white cities that could
	/// not be placed in this call.
	/// </summary>
	public int nouvellesVillesApparaissent(countryClass paysparsed){

		  
		int[][] tableauIndexCouleur_NbDeVilleAAPparaitreOUDisparaitre_0OU1Apparition=paysparsed.gestionEclairageVillesDuPays.returnTableau_TableauIndexCouleur_NbDeVilleAAPparaitreOUDisparaitre_0OU1Apparition();
		int nbtotalvillesSurTouteslescouleursAAPARAITRE=0;
		int nbtotalvillesSurTouteslescouleursADISPARAITRE=0;

		villesBLANCHESQuiNontPasPuSeclairer=0;


		for(int _indexCurrenttableau=0;_indexCurrenttableau<tableauIndexCouleur_NbDeVilleAAPparaitreOUDisparaitre_0OU1Apparition.Length;_indexCurrenttableau++){


			int nbDeVilles=tableauIndexCouleur_NbDeVilleAAPparaitreOUDisparaitre_0OU1Apparition[_indexCurrenttableau][0];
			int OUI_ou_NON_apparition=tableauIndexCouleur_NbDeVilleAAPparaitreOUDisparaitre_0OU1Apparition[_indexCurrenttableau][1];
			Color32 uneCouleur=paysparsed.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[_indexCurrenttableau].uneCouleurDeVille;

			if(nbDeVilles>0){//si ce chiffre est 0 alors on ne fait rien pour cette couleur
				isThereAtLastOneChangeOnTheCitiesMap=true;
				if(OUI_ou_NON_apparition==0){ //on fait aparaitre en fonction de la richesse du pays si pas deja trop de villes sont allumées
					
					// Total the country would reach if every requested city lit; used below to cap
					// the request.
					int nbtotalvillesactueellementallumees=paysparsed.gestionEclairageVillesDuPays.nbTotalVillesAllumeesDansCePays+nbDeVilles;
					// Scales the request by the room left: with populationMax 100, 60 lit and 10
					// requested, 10*(40/100)=4. Ceil keeps at least 1 while any room remains.
					nbDeVilles=(int)Mathf.Ceil(nbDeVilles*(((float)paysparsed.populationMax-(float)paysparsed.gestionEclairageVillesDuPays.nbTotalVillesAllumeesDansCePays)/paysparsed.populationMax));

					// If the unscaled request would pass populationMax, it becomes the exact room
					// left: max 100, 95 lit, 10 requested gives 5 rather than ceil(10*0.05)=1.
					if(paysparsed.populationMax < nbtotalvillesactueellementallumees){
						nbDeVilles=paysparsed.populationMax-paysparsed.gestionEclairageVillesDuPays.nbTotalVillesAllumeesDansCePays;
					}

					// Only slot 0 feeds the planned-white tallies.
					if(_indexCurrenttableau==0){
						villesBlanchesPrevuesPourSAllumer+=nbDeVilles;
					}

					// apparition can return fewer points than asked, so every counter below uses
					// the returned Count, not the request.
					List<Vector2> listeDeUvContenantLesNouveauxPoints=apparition(nbDeVilles,uneCouleur,paysparsed,_indexCurrenttableau);//faire apparaitre les villes
					nbtotalvillesSurTouteslescouleursAAPARAITRE+=listeDeUvContenantLesNouveauxPoints.Count;
					nbTotalDeVillesActuellementAllumees+=listeDeUvContenantLesNouveauxPoints.Count;
					nbTotalVillesAllumeesParCouleur[_indexCurrenttableau]+=listeDeUvContenantLesNouveauxPoints.Count;
					paysparsed.nbVillesParCouleurs[_indexCurrenttableau]+=listeDeUvContenantLesNouveauxPoints.Count;
					paysparsed.nbVillesRestantesGrises-=listeDeUvContenantLesNouveauxPoints.Count;
					paysparsed.gestionEclairageVillesDuPays.updateVillesEffectivementPeintesPourCeTypeDeCouleur(_indexCurrenttableau,listeDeUvContenantLesNouveauxPoints);

				}else{ //faire disparaitre des villes...mais memoriser les villes qui sont effectivement allumees
					// Removal is skipped when the slot has no recorded points, so no random index
					// is drawn from an empty list.
					if(paysparsed.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[_indexCurrenttableau].listeDesPoints.Count>0){

						if(_indexCurrenttableau==0){
							villesBlanchesPrevuesPourDisparaitre+=nbDeVilles;
						}



						// The int Range excludes its upper bound, so 1..Count minus 1 gives
						// 0..Count-1; with 3 points it yields 0, 1 or 2.
						int indexPositionVille=Random.Range(1,paysparsed.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[_indexCurrenttableau].listeDesPoints.Count+1);

						indexPositionVille-=1;
						Vector2 positionVille=paysparsed.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[_indexCurrenttableau].listeDesPoints[indexPositionVille];
						// Slot 1 removals place a penalty marker at one random existing city of
						// that slot, carrying the removal count.
						if(_indexCurrenttableau==1){
							GameItselfScript.instance.placePenalite(positionVille,uneCouleur,nbDeVilles);
						}

						// disparition returns one entry per requested removal, and its Count
						// drives the counters below.
						List<int> listeDeUvContenantLesPointsADisparaitre=disparition(nbDeVilles,uneCouleur,paysparsed.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[_indexCurrenttableau].listeDesPoints,paysparsed,_indexCurrenttableau);
						
						nbtotalvillesSurTouteslescouleursADISPARAITRE+=listeDeUvContenantLesPointsADisparaitre.Count;
						nbTotalDeVillesActuellementAllumees-=listeDeUvContenantLesPointsADisparaitre.Count;
						nbTotalVillesAllumeesParCouleur[_indexCurrenttableau]-=listeDeUvContenantLesPointsADisparaitre.Count;
						paysparsed.nbVillesParCouleurs[_indexCurrenttableau]-=listeDeUvContenantLesPointsADisparaitre.Count;
						paysparsed.nbVillesRestantesGrises+=listeDeUvContenantLesPointsADisparaitre.Count;
					}

				}

			}
		}


		paysparsed.updateWealthCountry(nbtotalvillesSurTouteslescouleursAAPARAITRE,nbtotalvillesSurTouteslescouleursADISPARAITRE);//faire le calcul du coefficient d'avancee ou de recul du pay...


		compteurPays++;
		if(compteurPays>=tousLesPays.Length){
			compteurPays=0;

			if(isThereAtLastOneChangeOnTheCitiesMap){
				// SetPixels32 followed by Apply writes the whole working copy back; without Apply
				// the rendered texture would keep showing the old dots.
				laTextureSurLaquellePeindreLesPointsDeVilles.SetPixels32(DestPixels);
				laTextureSurLaquellePeindreLesPointsDeVilles.Apply();
				isThereAtLastOneChangeOnTheCitiesMap=false;
			}
			

			// The display gets the total and the three slot counts in order 0, 1, 2.
			btLitCitiesScript.setNbVillesLit(nbTotalDeVillesActuellementAllumees,nbTotalVillesAllumeesParCouleur[0],nbTotalVillesAllumeesParCouleur[1],nbTotalVillesAllumeesParCouleur[2]);

			WMG_X_TutorialScript.updateDatasPie(nbTotalVillesAllumeesParCouleur[0],nbTotalVillesAllumeesParCouleur[1],nbTotalVillesAllumeesParCouleur[2]);

			calculGrowtProductionFossile();

		}
		return villesBLANCHESQuiNontPasPuSeclairer;
	}

	/// <summary>
	/// Called at each round end, after all countries have been processed.
	/// </summary>
	public void calculGrowtProductionFossile(){
		villesBlanchesPrevuesPourDisparaitreAnPasse=villesBlanchesPrevuesPourDisparaitre;
		villesBlanchesPrevuesPourSAllumerAnPasse=villesBlanchesPrevuesPourSAllumer;
		villesBlanchesPrevuesPourSAllumer=0;
		villesBlanchesPrevuesPourDisparaitre=0;
	}

	/// <summary>
	/// Acts once the lit-cities script reports no white city lit and some city has been lit at some
	/// point. Victory needs at least the level's required slot 1 count and, unless the level's
	/// required country name is empty, that country ranked first. Returns true from the moment the
	/// panel has been launched.
	/// </summary>
	public bool checkIfJoueurAGagned(){
		if(nbTotalDeVillesActuellementAllumees>0){
			aumoinsUneVilleAllumee=true;
		}


		if(btLitCities.instance.zeroVillesBlanchesLighted && aumoinsUneVilleAllumee){

			int minVillesNeccesairesPourGagner=uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi);

			int nbdeVillesVertes=nbTotalVillesAllumeesParCouleur[1];

			string classementdespaysrequisAuSommetPourGagner=uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel(difficultyScreenScript.levelChoisi);

			
			bool victoireVillesVertes=(nbTotalVillesAllumeesParCouleur[1]>=minVillesNeccesairesPourGagner);
			bool victoirePays1st=(classementdespaysrequisAuSommetPourGagner==string.Empty || classementdespaysrequisAuSommetPourGagner==WorldClass.instance.dicoCountriesByRank[0].Name);
			
			
			// The panel setup, pause and activation happen only once even if this is called again.
			if(!victoireOuDefanteLaunched){
				victoireOuDefanteLaunched=true;

				

				// With a tracked country its name and rank go to the panel; otherwise an empty
				// name and rank 0.
				if(AgenceNotationScript.paysATraquer!=string.Empty){
					panelEndGameScript.changetitle(victoireVillesVertes, nbdeVillesVertes, minVillesNeccesairesPourGagner, victoirePays1st, AgenceNotationScript.countryclassPaysATested.Name,AgenceNotationScript.countryclassPaysATested.rank);
				}else{
					panelEndGameScript.changetitle(victoireVillesVertes, nbdeVillesVertes, minVillesNeccesairesPourGagner, victoirePays1st, string.Empty,0);
				}



				// The game is paused before the panel is shown.
				PauseGameGestion.instance.forcedPause();
				panelEndGame.SetActive(true);
			}
			


		}

		return victoireOuDefanteLaunched;
	}

	/// <summary>
	/// Each try picks a random central city, offsets it, clamps it to the texture, and accepts it
	/// only if DestPixels is empty there and the country map colour there matches the country
	/// colour after coarse bucketing. Returns the accepted pixel positions.
	/// </summary>
	public List<Vector2> apparition(int nbDeVilleAApparaitre,Color32 uneCouleur,countryClass paysparsed,int indexCouleur){


		
		List<Vector2> arrayresultat=new List<Vector2>();

		
		int nbVillesTentees=0;
		// Failed tries across the whole call: the first 10 are retried, each later failure is
		// dropped and, for slot 0, counted in villesBLANCHESQuiNontPasPuSeclairer.
		int nbdeChecEffectue=0;
		
		while(nbVillesTentees<nbDeVilleAApparaitre){
			nbVillesTentees+=1;
			int indexDePointDeReference=Random.Range(0,paysparsed.VillesCentralesCoordinates.Length);
			pixelUV.x=paysparsed.VillesCentralesCoordinates[indexDePointDeReference].x;
			pixelUV.y=paysparsed.VillesCentralesCoordinates[indexDePointDeReference].y;
			
			
			// The int Range with equal bounds returns that bound, so this is always 10.
			float deviationNumber=Random.Range(10,10);
			
			float tirageDuRayon=Random.Range(0f,1f);
			Vector3 decalage=new Vector3();

			// Half the tries reach up to 100 pixels from the central city and the rest up to 10,
			// before the extra random 0.1 to 1 scale below.
			if(tirageDuRayon<0.5f){
			decalage=Random.insideUnitCircle * deviationNumber*10;
			}else{
				decalage=Random.insideUnitCircle * deviationNumber;
			}
			
			// Kept on the map, where GetPixel reads it: an offset can take a city near an edge past it.
			pixelUV.x=Mathf.Clamp((int)(pixelUV.x+decalage.x*Random.Range(0.1f,1f)),0,laTextureSurLaquellePeindreLesPointsDeVilles.width-1);
			pixelUV.y=Mathf.Clamp((int)(pixelUV.y+decalage.y*Random.Range(0.1f,1f)),0,laTextureSurLaquellePeindreLesPointsDeVilles.height-1);
			
			
			
			// Colour of the country region under the candidate point.
			Color32 couleurSurCarteAPixelUVAPeindre=(TextureDesPaysEnCouleurs.GetPixel((int)pixelUV.x,(int)pixelUV.y));
			
			Color32 couleurDuPays=paysparsed.CouleurDuPays;
			Color32 couleurDeLaTextureDesVillesAPixelUVAPeindre=DestPixels[(int)pixelUV.x+(int)pixelUV.y*laTextureSurLaquellePeindreLesPointsDeVilles.width];
			
			
			// Integer division buckets the channels, red and green by 50 and blue by 40, so near
			// colours still match: red 120 and 140 both give 2.
			int compare1r=couleurSurCarteAPixelUVAPeindre.r/50;
			int compare1g=couleurSurCarteAPixelUVAPeindre.g/50;
			int compare1b=couleurSurCarteAPixelUVAPeindre.b/40;
			
			int compare2r=couleurDuPays.r/50;
			int compare2g=couleurDuPays.g/50;
			int compare2b=couleurDuPays.b/40;
			
			bool dejaUneVilleALaPosition=false;
			// Any non-zero alpha in the working copy means a dot was already painted there.
			if(couleurDeLaTextureDesVillesAPixelUVAPeindre.a==0){
				dejaUneVilleALaPosition=false;
			}else{
				dejaUneVilleALaPosition=true;
			}
			
			if(dejaUneVilleALaPosition==false && compare1r==compare2r && compare1g==compare2g && compare1b==compare2b){
				arrayresultat.Add(new Vector2(pixelUV.x,pixelUV.y));
				
				
				PaintSourceToDestTexture(laTextureSurLaquellePeindreLesPointsDeVilles, DestPixels, uneCouleur, (int)pixelUV.x, (int)pixelUV.y);
			}else{
				nbdeChecEffectue++;
				
				
				if(nbdeChecEffectue>10){
					if(indexCouleur==0){
						villesBLANCHESQuiNontPasPuSeclairer++;
					}
					
					
				}else{
					// Undoing the increment keeps this failure from counting toward the requested
					// number, so the loop tries again.
					nbVillesTentees-=1;
				}
			}
			
			
		}
		
		return arrayresultat;
		
		
	}
	
	/// <summary>
	/// Removes the requested number of dots, each chosen at random from the slot's point list with
	/// Count read on every pass, clears the pixel and tells the lighting manager with false as the
	/// last argument. Returns the chosen list indices.
	/// </summary>
	public List<int> disparition(int nbDeVilleADisparaitreIci,Color32 uneCouleur,List<Vector2> listeDeVectorSurCetteCouleur,countryClass unpay,int indexcouleur){


		List<int> arrayresultat=new List<int>();
		
		for(int _nbVillesADisparaitre=0;_nbVillesADisparaitre<nbDeVilleADisparaitreIci;_nbVillesADisparaitre++){
			int randomvectorDansListeDeVector=Random.Range(1,listeDeVectorSurCetteCouleur.Count+1);
			randomvectorDansListeDeVector-=1;
			if(nbDeVilleADisparaitreIci>0){
				
				
				Vector2 positionVille=listeDeVectorSurCetteCouleur[randomvectorDansListeDeVector];
				
				arrayresultat.Add(randomvectorDansListeDeVector);
				// Alpha 0 is what apparition reads as an empty spot, so a new city can later be
				// painted here.
				DestPixels[(int)positionVille.x+(int)positionVille.y*laTextureSurLaquellePeindreLesPointsDeVilles.width]=new Color32(0,0,0,0);
				unpay.gestionEclairageVillesDuPays.updateVillesEffectivementDisparuesPourCeTypeDeCouleur(indexcouleur,randomvectorDansListeDeVector,false);

			}else{
				arrayresultat.Add(0);
			}
			
		}

		return arrayresultat;
	}
	
	/// <summary>
	/// Removes one known city at a given position and list index: clears the pixel, tells the
	/// lighting manager with true, places a penalty of 1, decrements the same counters
	/// nouvellesVillesApparaissent uses and updates the country's wealth. The cleared pixel reaches
	/// the texture at the next upload in nouvellesVillesApparaissent.
	/// </summary>
	public void disparitionViaOuragan(Vector2 levecteur,countryClass unpay,int indexcouleur,int indexvecteur){
		
		DestPixels[(int)levecteur.x+(int)levecteur.y*laTextureSurLaquellePeindreLesPointsDeVilles.width]=new Color32(0,0,0,0);
		unpay.gestionEclairageVillesDuPays.updateVillesEffectivementDisparuesPourCeTypeDeCouleur(indexcouleur,indexvecteur,true);

		Color32 uneCouleur=unpay.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[indexcouleur].uneCouleurDeVille;
		GameItselfScript.instance.placePenalite(levecteur,uneCouleur,1);
		
		nbTotalDeVillesActuellementAllumees--;
		nbTotalVillesAllumeesParCouleur[indexcouleur]-=1;
		unpay.nbVillesParCouleurs[indexcouleur]-=1;
		unpay.nbVillesRestantesGrises+=1;

		unpay.updatewealth(true,1,0,indexcouleur);
		
	}
	
	/// <summary>
	/// Paints one pixel at (Left, Top); Right and Bottom equal Left and Top, so only the right and
	/// bottom edges are checked, and apparition clamps coordinates before calling.
	/// </summary>
	public void PaintSourceToDestTexture(Texture2D Dest,Color32[] DestPixels,Color32 couleurAPeindre,int Left,int Top)
	{
		int Right = Left;
		int Bottom = Top;
		if (Right < Dest.width && Bottom < Dest.height)
			SetPixelInArray(DestPixels, Left, Top, Dest.width, couleurAPeindre, true);
	}
	
	/// <summary>
	/// Reads the row-major layout that GetPixels32 produces, at index X + Y*Width.
	/// </summary>
	public Color GetPixelFromArray(Color[] Pixels,int X,int Y, int Width)
	{
		return Pixels[X + Y * Width];
	}
	
	/// <summary>
	/// With Blending true, mixes the colour over the existing pixel at a random opacity, then
	/// stores the mix with a fresh random alpha; with Blending false nothing is written.
	/// </summary>
	public void SetPixelInArray(Color32[] Pixels,int X,int Y, int Width, Color32 couleurAPeindre,bool Blending)
	{
		if (Blending == false)
		{
			
		}
		else {
			// Int Range excludes 255, so the opacity byte is 50 to 254.
			byte currentTransparence=(byte)Random.Range(50,255);
			couleurAPeindre=new Color32(couleurAPeindre.r,couleurAPeindre.g,couleurAPeindre.b,currentTransparence);//premiere transparences
			
			Color newColorUnder=new Color();
			Color SourcePixel=new Color();
			Color DestPixel=new Color();
			
			// Source-over blend: at opacity 0.5, existing red 0 and paint red 1 give 0*0.5 + 1*0.5
			// = 0.5.
			newColorUnder=(Color)Pixels[X+Y*Width] * (1.0f-((Color)couleurAPeindre).a);
			SourcePixel=(Color)couleurAPeindre * ((Color)couleurAPeindre).a;
			
			DestPixel=newColorUnder+SourcePixel;
			
			// Converting back to Color32 maps channels from 0..1 to 0..255.
			Color32 couleurMelangee=(Color32)DestPixel;
			
			// After blending, the stored alpha is replaced by a random 1 to 254, so lit dots vary
			// in brightness; 0 would mean no city.
			byte randomtransparence=(byte)Random.Range(1,255);
			
			Pixels[X+Y*Width]=new Color32(couleurMelangee.r,couleurMelangee.g,couleurMelangee.b,randomtransparence);//nouvelle couleur avec une transparence aleatoire
		}
	}

}
