/*
 * Keeps a Dropdown's option labels and caption in the current language. Start fills them once and
 * subscribes Localize to LocalizationManager.LocalizationChanged, so every later language switch
 * refills them, and OnDestroy removes that handler. Key i is written to option i, so the dropdown
 * needs at least as many options as there are LocalizationKeys.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.SimpleLocalization
{
    /// <summary>
    /// Localized dropdown component.
    /// </summary>
    [RequireComponent(typeof(Dropdown))]
    public class LocalizedDropdown : MonoBehaviour
    {
        #region Properties

        /// <summary>
        /// Dropdown localization keys.
        /// </summary>
        public string[] LocalizationKeys;

        #endregion

        #region Unity lifecycle

        /// <summary>
        /// Unity Start method.
        /// </summary>
        public void Start()
        {
            Localize();

            LocalizationManager.LocalizationChanged += Localize;
        }

        /// <summary>
        /// Unity OnDestroy method.
        /// </summary>
        public void OnDestroy()
        {
            LocalizationManager.LocalizationChanged -= Localize;
        }

        #endregion

        #region Private methods

        private void Localize()
        {
            var dropdown = GetComponent<Dropdown>();

            for (var i = 0; i < LocalizationKeys.Length; i++)
            {
                // Options past the end of LocalizationKeys keep their existing text.
                dropdown.options[i].text = LocalizationManager.Localize(LocalizationKeys[i]);
            }

            // The caption is refreshed separately from the options. The bound check skips it when
            // the selected index has no key; for example, value 3 with 3 keys leaves the caption
            // as it is.
            if (dropdown.value < LocalizationKeys.Length)
            {
                dropdown.captionText.text = LocalizationManager.Localize(LocalizationKeys[dropdown.value]);
            }
        }

        #endregion
    }
}
