using System;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace Assets.SimpleLocalization
{
    [ExecuteInEditMode]
    public class LocalizationSync : MonoBehaviour
    {
        #region Properties

        public string TableId;
        public Sheet[] Sheets;
        public UnityEngine.Object SaveFolder;

        #endregion

        #region Consts

        private const string UrlPattern = "https://docs.google.com/spreadsheets/d/{0}/export?format=csv&gid={1}";

        #endregion
    }
}
