/*
 * Drives the country detail screen: once a country is handed over, it fills the header texts with
 * rank, wealth, sales, temperature penalty and natural assets, then builds either fossil resource
 * blocks or renewable device blocks inside their panels. setSetUPVariable only stores the country
 * and arms a flag, and Update does the actual fill once the container panel is no longer at y = 0.
 * Clicking a resource block highlights it and, for a resource not yet activated, spawns a single
 * shared buy button whose static click event is routed to buttonBuyClicked. That handler either
 * ends a war or activates the resource, depending on the country's war state. Every spawned block
 * is tracked in one list, so switching panels, refreshing or closing the page destroys them
 * together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class canvasCountryScreenScript : MonoBehaviour
{
    /// <summary>
    /// Shown while the country is at war, together with the end-war price; it is hidden again in
    /// the peaceful branch of showThisCountry and after a war ends.
    /// </summary>
    public GameObject panelWar;

    /// <summary>
    /// Country being displayed, assigned in setSetUPVariable and read by nearly every method here,
    /// so showThisCountry must not run before it is set.
    /// </summary>
    countryClass pays;
    public GameObject boutonPanelResources, boutonPanelDevices;
    public Image boutonPanelResourcesImage, boutonPanelDevicesImage;
    public GameObject panelResources;
    public GameObject panelDevices;
    public GameObject panelResourcesAvecResources;
    public GameObject panelUneRessource;

    public GameObject texteAucuneRessource;
    public Text texteAucuneRessourceTexte;
    public GameObject unDevicePrefab;

    /// <summary>
    /// Parameterless event raised from activateButtonClicked when the activated resource is the one
    /// PanelInfosScript currently promotes; because it is static, subscribers hear it from any
    /// instance of this screen.
    /// </summary>
    public delegate void ressourceDontCestLaPromotionAEteAchetee();
    public static event ressourceDontCestLaPromotionAEteAchetee ressourceDontCestLaPromotionAEteAcheteeIci;

    /// <summary>
    /// Holds every block spawned by placeRessources and placeDevices, resource and device alike, so
    /// one destroyResourcesTemporaire call empties whichever panel is showing; placeDevices also
    /// reads its count to space its blocks.
    /// </summary>
    public List<GameObject> ressourcesGameobjectsToDestroyLater;

    public GameObject boutonBuyPrefab;
    GameObject boutonBuyInstanciated;
    /// <summary>
    /// Script of the button created by the last instanciateButton call that actually spawned one;
    /// showThisCountry and RessourceClicked write the price and label through it.
    /// </summary>
    boutonBuyScript boutonbuyscr;

    public RectTransform panelDuBas;

    public Text titreResource, descriptionResource;
    public Text infosNomPaysTexte, infosBasiquesTexte, infosVillesTexte, infosEnPlusTexte, infosAtouts1, infosAtouts2, texteRetourOuRetourCarte;

    public RectTransform rectTransformDuPanelConteneur;
    /// <summary>
    /// Armed by setSetUPVariable and consumed by Update, so each handover of a country triggers a
    /// single refresh.
    /// </summary>
    bool launchSetup;
    /// <summary>
    /// Lets info panel 107, about an expensive new resource, open at most once per instance of this
    /// screen.
    /// </summary>
    bool panelinfoapparue = false;
    bool panelinfoapparue2 = false; //rentrer sur info 110 Ajout de plus de vert pour eviter les fails, par defaut
    public Image fondDuBoutonPourAllerAuxDevicesOuAuxRessources;
    public Text texteDuBoutonPourAllerxDevicesOuAuxRessources;
    public GameObject BoutonPourAllerAuxDevicesOuAuxRessources;
    /// <summary>
    /// Resource block currently highlighted; kept so the next click, or a click elsewhere, can
    /// unhighlight it, and read by activateButtonClicked to know which resource to activate.
    /// </summary>
    PageCountry_PanelNewResourceScript laressourceclicked;
    /// <summary>
    /// Together with panelinfoapparue2, lets info panel 110 open at most twice: the first showing
    /// sets panelinfoapparue2, the second sets this flag.
    /// </summary>
    bool panelinfoapparue3 = false;
    /// <summary>
    /// Price shown on the buy button while the country is at war.
    /// </summary>
    int paiementEndWar = 10;
    public int paiementEndGlaciation = 150;
    /// <summary>
    /// Activation price, recomputed from the country in showThisCountry and handed to every
    /// resource block in placeRessources.
    /// </summary>
    int cout_Activation_Ressource = 1;

    /// <summary>
    /// Limits info panel 10 to the first activation made at difficulty level 0.
    /// </summary>
    bool premiereInfoPanel = true;

    /// <summary>
    /// Draws nothing itself; the country is shown on the next Update in which the container panel
    /// is no longer at y = 0.
    /// </summary>
    public void setSetUPVariable(countryClass unpays)
    {
        pays = unpays;
        launchSetup = true;
    }

    /// <summary>
    /// Result is half the rank plus 30 for each whole multiple of popmax contained in the wealth,
    /// floored, plus one. Example: rank 5, popmax 100 and wealth 250 give floor(250/100) = 2, so
    /// floor(2.5 + 60) = 62 and a cost of 63. Rank 1 with wealth below popmax gives floor(0.5) = 0
    /// and a cost of 1.
    /// </summary>
    public static int returnCoutActivationResource (int rankdupays, int popmax, float wealthPays){
        int result = 1 + (int)(Mathf.Floor(rankdupays/2f + 30f * (Mathf.Floor(wealthPays / popmax))));
        return result;
    }

    public void showThisCountry()
    {
        // Header shows the country name and its city cap; the war branch further down repaints the
        // name in red.
        infosNomPaysTexte.text = pays.Name + " <size=15>(max ● : "+pays.nbVillesMax+")</size>";

        // Recomputed on each refresh so that resource blocks placed later in this same call carry
        // the current price.
        cout_Activation_Ressource = returnCoutActivationResource(pays.rank, pays.populationMax,  pays.returnWealthCountry());
        // City counts for the three colour slots, one per line; the second slot is drawn in green,
        // the third in magenta.
        infosVillesTexte.text = "•"+pays.nbVillesParCouleurs[0]+"\n<color=#00FF01FF>•"+pays.nbVillesParCouleurs[1]+"</color>\n<color=#FF00EDFF>•"+ pays.nbVillesParCouleurs[2]+"</color>";

        // Both language branches build the same set of texts; only the wording differs.
        if (langageGestionScript.langage == "French")
        {
            infosBasiquesTexte.text = "Rang : "+pays.rank + "st\nRichesse : " +pays.returnWealthCountry() + "$\nVentes : "+pays.returnRevenusFromSales()+"$";
            // Arrow after the sales figure: up when the flag says revenue beat the previous turn,
            // down whenever the flag is false.
            if (pays.meilleurRevenuQueLeDernierTour)
            {
                infosBasiquesTexte.text += "▲";
            }
            else
            {
                infosBasiquesTexte.text += "▼";
            }
            // Temperature codes 6 and 7 read as hot and very hot, 4 and 3 as cold and very cold;
            // any other value stays temperate and gets no penalty line.
            string lephraseTemperature = "T⁰ : tempéré";
            // Two bare newlines give the temperate case the same line count as a penalty line, so
            // the layout of the info block does not shift.
            string lephrasePenaliteTemperature = "\n\n";
            if (pays.temperature == 6)
            {
                lephraseTemperature = "<color=#FF8E00C6>T⁰ : chaud";
                // The penalty is stored as a fraction, so 0.25 displays as -25%; the colour tag
                // opened in the temperature phrase is closed at the end of this penalty line.
                float valPourcent = pays.penaliteTemperature * 100;
                lephrasePenaliteTemperature = "\nRichesse : -" + valPourcent + "%</color>\n";
            }else if (pays.temperature == 7)
            {
                lephraseTemperature = "<color=#AE3030FF>T⁰ : très chaud";
                float valPourcent = pays.penaliteTemperature * 100;
                lephrasePenaliteTemperature = "\nRichesse : -" + valPourcent + "%</color>\n";
            }else if (pays.temperature == 4)
            {
                lephraseTemperature = "<color=#FF8E00C6>T⁰ : froid";
                float valPourcent = pays.penaliteTemperature * 100;
                lephrasePenaliteTemperature = "\nRichesse : -" + valPourcent + "%</color>\n";
            }
            else if (pays.temperature == 3)
            {
                lephraseTemperature = "<color=#AE3030FF>T⁰ : très froid";
                float valPourcent = pays.penaliteTemperature * 100;
                lephrasePenaliteTemperature = "\nRichesse : -" + valPourcent + "%</color>\n";
            }
            infosEnPlusTexte.text = lephraseTemperature + lephrasePenaliteTemperature;
            // Cleared so that a previously selected resource or device description does not linger
            // over the newly shown country.
            titreResource.text = string.Empty;
            descriptionResource.text = string.Empty;
            // Each asset's strength is drawn as that many smiley glyphs, or a dash when it is
            // zero; all five dictionary keys must exist or the lookup throws.
            infosAtouts1.text = "Fleuves : " + returnSmileysEnFonctionPuissance(pays.dicoCountryFleaux[FleauxCountryStaticStrings.nbFleuves]) + "\nVent : " + returnSmileysEnFonctionPuissance(pays.dicoCountryFleaux[FleauxCountryStaticStrings.puissanceduvent]) + "\nSoleil : " + returnSmileysEnFonctionPuissance(pays.dicoCountryFleaux[FleauxCountryStaticStrings.ensoleillement]);
            infosAtouts2.text = "GeoTher : " + returnSmileysEnFonctionPuissance(pays.dicoCountryFleaux[FleauxCountryStaticStrings.geothermie]) + "\nCourants : " + returnSmileysEnFonctionPuissance(pays.dicoCountryFleaux[FleauxCountryStaticStrings.courantsMarins]) + "\nChamps : -";
        }
        else {
            infosBasiquesTexte.text = "Rank : " + pays.rank + "st\nWealth : " + pays.returnWealthCountry() + "$\nSales : " + pays.returnRevenusFromSales() + "$";
            if (pays.meilleurRevenuQueLeDernierTour)
            {
                infosBasiquesTexte.text += "▲";
            }
            else
            {
                infosBasiquesTexte.text += "▼";
            }
            string lephraseTemperature = "T⁰ : temperate";
            string lephrasePenaliteTemperature = "\n\n";
            if (pays.temperature == 6)
            {
                lephraseTemperature = "<color=#FF8E00C6>T⁰ : hot";
                float valPourcent = pays.penaliteTemperature * 100;
                lephrasePenaliteTemperature = "\nWealth : -" + valPourcent + "%</color>\n";
            }
            else if (pays.temperature == 7)
            {
                lephraseTemperature = "<color=#AE3030FF>T⁰ : very hot";
                float valPourcent = pays.penaliteTemperature * 100;
                lephrasePenaliteTemperature = "\nWealth  : -" + valPourcent + "%</color>\n";
            }
            else if (pays.temperature == 4)
            {
                lephraseTemperature = "<color=#FF8E00C6>T⁰ : cold";
                float valPourcent = pays.penaliteTemperature * 100;
                lephrasePenaliteTemperature = "\nWealth  : -" + valPourcent + "%</color>\n";
            }
            else if (pays.temperature == 3)
            {
                lephraseTemperature = "<color=#AE3030FF>T⁰ : very cold";
                float valPourcent = pays.penaliteTemperature * 100;
                lephrasePenaliteTemperature = "\nWealth : -" + valPourcent + "%</color>\n";
            }
            infosEnPlusTexte.text = lephraseTemperature + lephrasePenaliteTemperature;
            titreResource.text = string.Empty;
            descriptionResource.text = string.Empty;
            infosAtouts1.text = "Rivers : " + returnSmileysEnFonctionPuissance(pays.dicoCountryFleaux[FleauxCountryStaticStrings.nbFleuves]) + "\nWind : " + returnSmileysEnFonctionPuissance(pays.dicoCountryFleaux[FleauxCountryStaticStrings.puissanceduvent]) + "\nSun : " + returnSmileysEnFonctionPuissance(pays.dicoCountryFleaux[FleauxCountryStaticStrings.ensoleillement]);
            infosAtouts2.text = "GeoTher : " + returnSmileysEnFonctionPuissance(pays.dicoCountryFleaux[FleauxCountryStaticStrings.geothermie]) + "\nCurrent : " + returnSmileysEnFonctionPuissance(pays.dicoCountryFleaux[FleauxCountryStaticStrings.courantsMarins]) + "\nFields : -";

        }
 

        // A country at war shows only the war notice and the end-war price; no resource or device
        // blocks are rebuilt in this branch, so blocks from an earlier refresh stay as they were.
        if (pays.EnGuerre)
        {
           panelWar.SetActive(true);
            // Reuses the buy button if one already exists; its label and price are then
            // overwritten for ending the war.
            instanciateButton();
            infosNomPaysTexte.text = "<color=#FF0000FF>" + pays.Name + "</color> <size=15>(max ● : " + pays.nbVillesMax + ")</size>";
            if (langageGestionScript.langage == "French")
            {
                titreResource.text = pays.Name+" en guerre !";
                descriptionResource.text = "Ce pays risque de perdre ses installations de production d'énergie verte.";
                boutonbuyscr.updateAffichage(paiementEndWar, "rétablir la paix");
            }
            else
            {
                titreResource.text = "War in " + pays.Name;
                descriptionResource.text = "During a war, the country risks to lose its devices";
                boutonbuyscr.updateAffichage(paiementEndWar, "End war");
            }

        }
        else
        {
            panelWar.SetActive(false); //This part of the black screen is activated to be able to clickSOmewhereElseToGetRidOfBuyButton()
            // Rebuilds whichever of the two panels is currently visible.
            if (panelResources.activeSelf)
            {
                placeRessources();
            }
            else
            {
                placeDevices();
            }
        }
    }

    /// <summary>
    /// Zero or a negative value yields "-"; a positive n yields n glyphs, so 3 gives ☻☻☻.
    /// </summary>
    private string returnSmileysEnFonctionPuissance(int unePuissance)
    {
        string result = "-";
        if(unePuissance > 0)
        {
            result = string.Empty;
        }
        for (int i = 0; i < unePuissance; i++)
        {
            result += "☻";
        }
        return (result);
    }

    /// <summary>
    /// Only one buy button may exist, tracked by a static flag on boutonBuyScript; when one is
    /// already there, nothing is created and boutonbuyscr keeps pointing at the earlier button. The
    /// subscription made here must be undone by getRideOfButtonBuy before the button goes away.
    /// </summary>
    void instanciateButton()
    {
        if (!boutonBuyScript.boutonBuyBeeninstanciated)
        {
            boutonBuyInstanciated = GameObject.Instantiate(boutonBuyPrefab, boutonBuyPrefab.transform.position, Quaternion.identity) as GameObject;
            // SetParent with worldPositionStays false keeps the prefab's local layout under the
            // bottom panel instead of preserving the world position it was spawned at.
            boutonBuyInstanciated.transform.SetParent(panelDuBas, false);
            boutonbuyscr = boutonBuyInstanciated.GetComponent<boutonBuyScript>();
            boutonBuyScript.buttonBuyClickedHere += buttonBuyClicked;
        }
    }
    /// <summary>
    /// Dismisses the buy button and removes the highlight from the last clicked resource, while
    /// leaving laressourceclicked set.
    /// </summary>
    public void clickSOmewhereElseToGetRidOfBuyButton()
    {
        getRideOfButtonBuy();
        if (laressourceclicked != null)
        {
            laressourceclicked.hidePreviousClickedOver();
        }
    }

    void Update()
    {
        if (launchSetup)
        {
            //la ligne qui suit fait en sorte d'attendre la fin d'execution du tween precedent. car on ne peut lancer plus de 2 tweens sur un objet (et donc cela planterait la fonction tween de GUIManager)
            if (rectTransformDuPanelConteneur.position.y != 0)
            {
                launchSetup = false;
                showThisCountry();
            }
        }
    }

    /// <summary>
    /// New, not yet activated resources come first and are flagged true; resources already in
    /// production follow and are flagged false. positionDansPanneau keeps counting across both
    /// lists, so 2 new and 3 producing resources get positions 1, 2, then 3, 4, 5.
    /// </summary>
    void placeRessources()
    {
        // Removes the previous blocks first, so calling this again does not duplicate them.
        destroyResourcesTemporaire();
        List<RessourceDecouverteTemporairement> lesNouvellesRessources = pays.searchNouvellesRessources();

        // One-based slot index passed to each block's setup, which places the block inside the
        // panel.
        int positionDansPanneau = 0;

        //placer les blocs textes relatifs a de nouvelles ressources
        if (lesNouvellesRessources.Count == 0)
        {
            //tuto info
            PanelInfosScript.instance.checkTypeRessourcePourTutorial(false);
        }
        for (int i = 0; i < lesNouvellesRessources.Count; i++)
        {
            positionDansPanneau++;
            Vector2 lapositionDublocpourbouton1 = new Vector2(0f, 0f);
            // Spawned at the origin; the final placement is left to setup, which receives the
            // position index.
            GameObject laressourceinstanciee = GameObject.Instantiate(panelUneRessource, lapositionDublocpourbouton1, Quaternion.identity) as GameObject;
            laressourceinstanciee.GetComponent<Transform>().SetParent(panelResourcesAvecResources.transform, false);
            ressourcesGameobjectsToDestroyLater.Add(laressourceinstanciee);
            PageCountry_PanelNewResourceScript laPageScript = (PageCountry_PanelNewResourceScript)laressourceinstanciee.GetComponent(typeof(PageCountry_PanelNewResourceScript));
            laPageScript.setup(pays, lesNouvellesRessources[i], true,rectTransformDuPanelConteneur, this,   positionDansPanneau, cout_Activation_Ressource);
            //check needed for tutorial
            PanelInfosScript.instance.checkTypeRessourcePourTutorial(true);

        }

        //placer les blocs textes relatifs a de anciennes ressources
        List<RessourceDecouverteTemporairement> lesAnciennesRessources = pays.listeRessourcesEnCoursDeProduction();
        for (int i = 0; i < lesAnciennesRessources.Count; i++)
        {
            positionDansPanneau++;
            Vector2 lapositionDublocpourbouton1 = new Vector2(0f, 0f);
            GameObject laressourceinstanciee = GameObject.Instantiate(panelUneRessource, lapositionDublocpourbouton1, Quaternion.identity) as GameObject;
            laressourceinstanciee.GetComponent<Transform>().SetParent(panelResourcesAvecResources.transform, false);
            ressourcesGameobjectsToDestroyLater.Add(laressourceinstanciee);
            PageCountry_PanelNewResourceScript laPageScript = (PageCountry_PanelNewResourceScript)laressourceinstanciee.GetComponent(typeof(PageCountry_PanelNewResourceScript));
            laPageScript.setup(pays, lesAnciennesRessources[i], false, rectTransformDuPanelConteneur, this, positionDansPanneau, cout_Activation_Ressource);
        }

        // The explanatory text appears only when both lists are empty; otherwise it is hidden so
        // it does not overlap the blocks.
        if (lesAnciennesRessources.Count == 0 && lesNouvellesRessources.Count == 0) // aucune ressource >> mettre bloc texte qui l'explique
        {
             if (langageGestionScript.langage == "French")
            {
                texteAucuneRessourceTexte.text = "Aucune ressource fossile n'a encore été découverte dans ce pays";
            }
            else { texteAucuneRessourceTexte.text = "no fossile resource yet discovered in this country"; }
            texteAucuneRessource.SetActive(true);
        } else
        {
            texteAucuneRessource.SetActive(false);
            // On difficulty levels below 3, info panel 107 opens once when new resources are on
            // offer and the activation price is above 25.
            if (difficultyScreenScript.levelChoisi < 3)
            {
                if (!panelinfoapparue && lesNouvellesRessources.Count > 0 && cout_Activation_Ressource > 25)
                {
                    PanelInfosScript.instance.openPanel(canvasCountryGestion.instance.canvasCountryPage, 107, false, string.Empty, false);
                    panelinfoapparue = true;
                }
            }
        }
    }

    /// <summary>
    /// One block per entry of the country's device dictionary, in the dictionary's enumeration
    /// order.
    /// </summary>
    void placeDevices()
    {
        destroyResourcesTemporaire();
        int indicateurQui_Devant_Et_Position = 0;
        foreach (KeyValuePair<string, DeviceOfCountryScript> entry in pays.DicoDesDevicesPossiblesOfThisCountry)
        {
            indicateurQui_Devant_Et_Position++;
            // The list was emptied above, so its count equals the blocks already placed in this
            // loop: the k-th block lands at -(k-1)*60 - 10*k, giving -10, -80 and -150, a 70-unit
            // step.
            float positiony = - (float)ressourcesGameobjectsToDestroyLater.Count * 60 - 10 * indicateurQui_Devant_Et_Position;
            Vector2 lapositionDublocpourbouton1 = new Vector2(10f, positiony);
            GameObject deviceObjectinstancie = GameObject.Instantiate(unDevicePrefab, lapositionDublocpourbouton1, Quaternion.identity) as GameObject;
            deviceObjectinstancie.GetComponent<Transform>().SetParent(panelDevices.transform, false);
            ressourcesGameobjectsToDestroyLater.Add(deviceObjectinstancie);
            pictoDeviceEcranCountryScript lescriptduPictoDevice = (pictoDeviceEcranCountryScript)deviceObjectinstancie.GetComponent(typeof(pictoDeviceEcranCountryScript));
            lescriptduPictoDevice.changeTextNbDevice(panelDevices.GetComponent<RectTransform>(), entry.Value, this);
            
        }
        // The counter doubles as the number of devices placed, so zero means the dictionary was
        // empty.
        if(indicateurQui_Devant_Et_Position == 0)
        {
            if (langageGestionScript.langage == "French")
            {
                texteAucuneRessourceTexte.text = "Aucune technologie renouvelable n'a encore été découverte";
            }
            else
            {
                texteAucuneRessourceTexte.text = "No renewable technology yet found";
            }
            texteAucuneRessource.SetActive(true);
        }else
        {
            texteAucuneRessource.SetActive(false);
        }
    }
    /// <summary>
    /// Unity defers Destroy to the end of the frame, so the objects still exist for the rest of
    /// this frame; the list is cleared at once so new blocks are counted from zero.
    /// </summary>
    void destroyResourcesTemporaire()
    {
        if (ressourcesGameobjectsToDestroyLater.Count > 0)
        {
            int dernierIndice = ressourcesGameobjectsToDestroyLater.Count - 1;
            for (int i = dernierIndice; i >= 0; i--)
            {
                Destroy(ressourcesGameobjectsToDestroyLater[i]);
            }
            ressourcesGameobjectsToDestroyLater.Clear();
        }
    }

    /// <summary>
    /// Toggles between the two panels: it rebuilds the one being opened, and the switch button's
    /// colour and text then name the other one.
    /// </summary>
    public void showPanelDevices()
    {
        titreResource.text = string.Empty;
        descriptionResource.text = string.Empty;
        if (!panelDevices.activeSelf)
        {
            // The resource blocks are destroyed, so a resource's buy button goes with them; the
            // end-war button stays.
            if (!pays.EnGuerre)
            {
                getRideOfButtonBuy();
            }
            // The resource panel is turned off before placeDevices runs, and the devices panel is
            // turned on once its blocks exist.
            panelResources.SetActive(false);
            placeDevices();
            panelDevices.SetActive(true);
            fondDuBoutonPourAllerAuxDevicesOuAuxRessources.color = new Color32(33,73,106,255);
            
            if (langageGestionScript.langage == "French")
            {
                texteDuBoutonPourAllerxDevicesOuAuxRessources.text = "Ressources fossiles";
            }
            else
            {
                texteDuBoutonPourAllerxDevicesOuAuxRessources.text = "Fossile Resources";
            }
        }else
        {
            // Going back to resources leaves any existing buy button in place; only the resource
            // blocks are rebuilt.
            panelResources.SetActive(true);
            placeRessources();
            panelDevices.SetActive(false);
            fondDuBoutonPourAllerAuxDevicesOuAuxRessources.color = new Color32(17, 64, 8, 255);
            if (langageGestionScript.langage == "French")
            {
                texteDuBoutonPourAllerxDevicesOuAuxRessources.text = "Energies renouvelables";
            }
            else
            {
                texteDuBoutonPourAllerxDevicesOuAuxRessources.text = "Green devices";
            }
        }
    } 

    /// <summary>
    /// Moves the highlight from the previous block to the clicked one. A resource not yet activated
    /// gets a buy button priced with the block's own activation cost; a producing one has the
    /// button removed.
    /// </summary>
    public void RessourceClicked(PageCountry_PanelNewResourceScript laressourceclicked1)
    {
        if(laressourceclicked != null)
        {
            laressourceclicked.hidePreviousClickedOver();
        }
        laressourceclicked = laressourceclicked1;
        laressourceclicked.showUpClickedOver();

        if (laressourceclicked.notDecouverteYet)
        {
            // Creates the button if needed; buttonBuyClicked later checks pays.EnGuerre to choose
            // between ending a war and activating this resource.
            instanciateButton();
            if (langageGestionScript.langage == "French")
            {
                titreResource.text = "Mine de " + TypeRessourceEnergetique.returnTexteDansBonLangageSelonType(laressourceclicked.laRessource.nomTypeRessourceDeBase, false, false) + " inactive";
                boutonbuyscr.updateAffichage(laressourceclicked.cout_Activation_Ressource, "Activer");
                descriptionResource.text = "Cette ressource est disponible";
            }
            else
            {
                titreResource.text = TypeRessourceEnergetique.returnTexteDansBonLangageSelonType(laressourceclicked.laRessource.nomTypeRessourceDeBase,false, false) + " mine, not working";
                boutonbuyscr.updateAffichage(laressourceclicked.cout_Activation_Ressource, "Activate");
                descriptionResource.text = "You found a resource !";
            }
            
        }
        else
        {
            getRideOfButtonBuy();
            if (langageGestionScript.langage == "French")
            {
                titreResource.text = "Mine de " + TypeRessourceEnergetique.returnTexteDansBonLangageSelonType(laressourceclicked.laRessource.nomTypeRessourceDeBase, false, false) + " en production";
                descriptionResource.text = string.Empty ;
            }
            else
            {
                titreResource.text = TypeRessourceEnergetique.returnTexteDansBonLangageSelonType(laressourceclicked.laRessource.nomTypeRessourceDeBase, false, false) + " mine, working";
                descriptionResource.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Only updates the two description texts, and no buy button is involved. The cost shown is the
    /// green type's price for one device, labelled as due every six months.
    /// </summary>
    public void deviceClicked(DeviceOfCountryScript undeviceclicked)
    {
        int coutDeviceOfCOuntry = undeviceclicked.typederessourceEnergetiqueVerte.costOfOneDevice;

        string laphrase = string.Empty;
        if (langageGestionScript.langage == "French")
        {
            laphrase = "Cout de construction : "+ coutDeviceOfCOuntry +"$ tous les 6 mois";
            
        }
        else
        {
            laphrase = "Cost of construction : " + coutDeviceOfCOuntry + "$ every 6 months";
        }
        titreResource.text = TypeRessourceEnergetique.returnTexteDansBonLangageSelonType(undeviceclicked.typederessourceEnergetiqueVerte.nom, false, false);
        descriptionResource.text = laphrase;
    }

    /// <summary>
    /// Does nothing unless the static flag reports a button; the handler is detached before
    /// destroyButton so the static event no longer calls this screen.
    /// </summary>
    public void getRideOfButtonBuy()
    {
        if (boutonBuyScript.boutonBuyBeeninstanciated)
        {
            boutonBuyScript.buttonBuyClickedHere -= buttonBuyClicked; // unscubscribe /!\ sinon boom
            boutonBuyScript.destroyButton();
        }
    }
    
    /// <summary>
    /// Tear-down for leaving the page: removes the buy button with its event subscription, and all
    /// spawned blocks.
    /// </summary>
    public void closedownPage()
    {
        getRideOfButtonBuy();
        destroyResourcesTemporaire();
    }

    /// <summary>
    /// Single handler for both uses of the button. When boutonBuyScript.conditionsOk is false,
    /// nothing is bought and the button stays, but the highlight is still removed.
    /// </summary>
    public void buttonBuyClicked()
    {
        if (boutonBuyScript.conditionsOk)
        {
            if (pays.EnGuerre)
            {
                clickEndWar();
            }else
            {
                activateButtonClicked();
            }
            // The button is removed after the action, so the next purchase needs a fresh click on
            // a block.
            getRideOfButtonBuy();
            
        }
        if (laressourceclicked != null)
        {
            laressourceclicked.hidePreviousClickedOver();
        }
    }

    /// <summary>
    /// Relies on laressourceclicked having been set by RessourceClicked. The country registers the
    /// resource first, then the tutorial is told its unique name, then the block switches to bought
    /// and its title to producing.
    /// </summary>
    public void activateButtonClicked()
    {
        if (premiereInfoPanel && difficultyScreenScript.levelChoisi == 0)
        {
            PanelInfosScript.instance.openPanel(canvasCountryGestion.instance.canvasCountryPage, 10, false, string.Empty, false);
            premiereInfoPanel = false;
        }

        // The null check skips the name comparison when nothing listens to the event.
        if (ressourceDontCestLaPromotionAEteAcheteeIci != null)
        {
            if (laressourceclicked.laRessource.retourneNomUniqueDeLaSource() == PanelInfosScript.instance.nomUniQueDeLaRessourcePromotionnee)
            {
                ressourceDontCestLaPromotionAEteAcheteeIci(); //trigger event informant que le jeu est informé de la promotion
            }
        }

        if (difficultyScreenScript.levelChoisi < 2) //check only for the easy mode
        {
            // Panel 110 can show at most twice: the first time sets panelinfoapparue2, the next
            // sets panelinfoapparue3, and after that this block is skipped.
            if (!panelinfoapparue2 || !panelinfoapparue3) //entrer POUR la premiere fois, pas pour si les deux sont deja passés
            {
                // Condition: the map's total of lit cities in the second colour slot must be
                // strictly above the number required for the chosen level.
                if (PeindreSurMAP_Script.instance.nbTotalVillesAllumeesParCouleur[1] > uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi))
                {
                    //appeler nouveau panel d'info end la forme choisie via une sauvegarde de l'info requise.
                    PanelInfosScript.instance.openPanel(canvasCountryGestion.instance.canvasCountryPage, 110, false, string.Empty, false);
                    if (!panelinfoapparue2)
                    {
                        panelinfoapparue2 = true;
                    }
                    else
                    {
                        panelinfoapparue3 = true;
                    }
                }
            }
        }

        pays.exploiteNouvellesRessources(laressourceclicked.laRessource); //consequences
        PanelInfosScript.instance.checkNomRessourceAChetee(laressourceclicked.laRessource.retourneNomUniqueDeLaSource()); //tuto event checkup
        laressourceclicked.ressourcebought();
        if (langageGestionScript.langage == "French")
        {
            titreResource.text = "Mine de " + TypeRessourceEnergetique.returnTexteDansBonLangageSelonType(laressourceclicked.laRessource.nomTypeRessourceDeBase, false, false) + " en production";
            descriptionResource.text = string.Empty;
        }
        else
        {
           
            titreResource.text = TypeRessourceEnergetique.returnTexteDansBonLangageSelonType(laressourceclicked.laRessource.nomTypeRessourceDeBase, false, false) + " mine, working";
            descriptionResource.text = string.Empty;
        }
    }

    /// <summary>
    /// Ends the war on the country, redraws the screen through clickEndWarSuccess, then resets the
    /// header without the red colouring.
    /// </summary>
    public void clickEndWar()
    {

        pays.finGuerre();
        clickEndWarSuccess();
        infosNomPaysTexte.text = pays.Name + " <size=15>(max ● : " + pays.nbVillesMax + ")</size>";
    }
    /// <summary>
    /// showThisCountry runs before the war panel is hidden, so the panel ends up hidden even if
    /// that call switched it on.
    /// </summary>
    public void clickEndWarSuccess()
    {
        showThisCountry();
        panelWar.SetActive(false);
    }
}
