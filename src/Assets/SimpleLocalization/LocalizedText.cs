/*
 * Sets the attached Text to the localized string for LocalizationKey at Start. It sets it again on
 * each LocalizationManager.LocalizationChanged event until OnDestroy removes the handler.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.SimpleLocalization
{
    /// <summary>
    /// Localized text component.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class LocalizedText : MonoBehaviour
    {
        #region Properties

        /// <summary>
        /// Text localization key.
        /// </summary>
        public string LocalizationKey;
        
        #endregion

        #region Unity lifecycle

        public void Start()
        {
            Localize();

            LocalizationManager.LocalizationChanged += Localize;
        }

        public void OnDestroy()
        {
            // Removing the handler keeps the static event from calling Localize on a destroyed
            // component.
            LocalizationManager.LocalizationChanged -= Localize;
        }

        #endregion

        #region Private methods

        private void Localize()
        {
            GetComponent<Text>().text = LocalizationManager.Localize(LocalizationKey);
        }

        #endregion
    }
}
