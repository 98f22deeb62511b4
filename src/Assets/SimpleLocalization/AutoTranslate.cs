using UnityEngine.UI;
using UnityEngine;

namespace Assets.SimpleLocalization
{
   public class AutoTranslate : MonoBehaviour
   {
	   public Text FormattedText;

	   /// <summary>
	   /// Each Awake resets the language to Chinese, overwriting any earlier choice.
	   /// </summary>
	   public void Awake()
	   {
		   // First of all, you need to read all localization files to prepare it for the use
		   LocalizationManager.Read("Localization");

		   // Optionally you can specify the localization language
		   LocalizationManager.Language = "Chinese";
	   }

	   // This method called when user changes the option in the select box
	   public void SetLocalization(string localization)
	   {
		   LocalizationManager.Language = localization;
	   }

			// This method replace {0} in the string to 'insert'
			public static string GetString(string key, string insert = "")
		{
			// Localization files must already be read; the Awake above does this.
			string text = LocalizationManager.Localize(key);

			// Every {0} is replaced; an empty insert leaves placeholders as they are.
			if (insert != string.Empty)
				text = text.Replace("{0}", insert);

			return text;
		}
	}
}
