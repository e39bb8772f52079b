using UnityEngine;

public class scrGUI_LanguageManager : MonoBehaviour
{
	
	public int intCurrentLanguage; // read by scrLevelController at start-up
}
