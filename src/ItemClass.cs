/*
 * Serializable inspector record pairing a collection name with its texture array.
 */
using UnityEngine;

        [System.Serializable]
        public class ItemClass
        {
            public string ColecaoName;
            public Texture[] Colecoes;
        }
