/// <summary>
/// Static mission rules that other scripts read. returnNbVillesVertesObligatoiresSelonLevel gives
/// the green-city target for levels 0 to 5 (25, 75, 100, 125, 175, 200) and 10 for any other level,
/// including 99 and 100. returnPaysQuiDoitGagnerSelonLevel names the required country in French or
/// English according to difficultyScreenScript.langage. It returns empty for level 0, and for
/// levels above 5 it returns payschoisi, which difficultyScreenScript sets for the daily challenge.
/// defidaily selects the daily or normal leaderboard.
/// </summary>
public class uneDifficulteClasseScript : UnityEngine.MonoBehaviour
{

    public static bool defidaily;
	
	public static string payschoisi = string.Empty ;
	
	
	public static int returnNbVillesVertesObligatoiresSelonLevel (int unlevel)
	{
		
		switch (unlevel)
		{	
			
			
			case 0 :
					return 25 ;
						
			case 1 :
					return 75 ;

			case 2 :
					return 100 ;
						
			case 3 :
					return 125 ;
						
			case 4 :
					return 175 ;
					
			case 5 :
					return 200 ;
		}
		
		return 10 ;
	}
	
	public static string returnPaysQuiDoitGagnerSelonLevel (int unlevel)
	{
		switch (unlevel)
		{	
			
			
			case 0 :
					return string.Empty ;
			
			case 1 :
					if (difficultyScreenScript.langage == "French")
					{
						return "États Unis d'Amérique";
					}
					else
					{
						return "USA";
						
					}

			case 2 :
					if (difficultyScreenScript.langage == "French")
					{
						return "Royaume-Uni";
					}
					else
					{
						return "UK";
						
					}
						
			case 3 :
					if (difficultyScreenScript.langage == "French")
					{
						return "Chine";
					}
					else
					{
						return "China";
						
					}
						
			case 4 :
					if (difficultyScreenScript.langage == "French")
					{
						return "Russie";
					}
					else
					{
						return "Russia";
						
					}
					
			case 5 :
					if (difficultyScreenScript.langage == "French")
					{
						return "Brésil";
					}
					else
					{
						return "Brasil";
						
					}
		}
		
		return payschoisi ;
	}
}
