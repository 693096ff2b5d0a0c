/*
 * Maps string keys to Unity assets kept in parallel serialized arrays, where one index in keys,
 * assets, paths and assetNames describes one entry. Lookups binary-search keys, so keys must be
 * stored in ordinal sort order. An entry with no asset reference is loaded from Resources when it
 * is read, either whole or as a named sprite, and is kept only when caching is on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

namespace Galvovia
{
    [Serializable]
    public sealed class AssetDictionary : ScriptableObject, IEnumerable, IEnumerable<KeyValuePair<string, Object>>
    {
        [SerializeField, FormerlySerializedAs("names")]
        private string[] keys;

        [SerializeField]
        private Object[] assets;

        [SerializeField]
        private string[] paths;

        [SerializeField]
        private string[] assetNames;

        [SerializeField]
        private bool cacheEnabled;

        public int Count
        {
            // Count is taken from keys alone; OnEnable makes the other arrays at least this long.
            get { return this.keys.Length; }
        }

        public bool CacheEnabled
        {
            get { return this.cacheEnabled; }
            set { this.cacheEnabled = value; }
        }

        public Object this[string key]
        {
            get
            {
                int index = IndexOfName(key);
                if (index != -1)
                    return GetAssetAtIndex(index);

                Debug.LogError(string.Format("AssetDictionary에 라벨 '{0}'의 에셋이 없습니다.", key));
                // The indexer logs and throws on a missing key, while TryGetValue returns false.
                throw new KeyNotFoundException();
            }
        }

        private Object GetAssetAtIndex(int index)
        {
            // A set reference wins; Unity's overloaded null check also treats a destroyed object
            // as null, so such an entry is loaded again.
            if (this.assets[index] != null)
                return this.assets[index];

            Object loadedAsset = null;

            // With a sprite name, every sprite at the path is loaded and the first with that exact
            // name is used; if none matches, the result is null.
            if (string.IsNullOrEmpty(this.assetNames[index]))
            {
                loadedAsset = Resources.Load(this.paths[index]);
            }
            else
            {
                string nameOfAsset = this.assetNames[index];
                Sprite[] sprites = Resources.LoadAll<Sprite>(this.paths[index]);

                foreach (Sprite sprite in sprites)
                {
                    if (sprite.name == nameOfAsset)
                    {
                        loadedAsset = sprite;
                        break;
                    }
                }
            }

            // Without caching, each read loads again; a null result, even if stored, is retried
            // because the check above sees null.
            if (this.cacheEnabled)
                this.assets[index] = loadedAsset;

            return loadedAsset;
        }

        public bool ContainsKey(string key)
        {
            return IndexOfName(key) != -1;
        }

        public bool TryGetValue(string key, out Object asset)
        {
            int index = IndexOfName(key);
            if (index != -1)
            {
                // A found key returns true even when loading gave null.
                asset = GetAssetAtIndex(index);
                return true;
            }
            else
            {
                asset = null;
                return false;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            for (int i = 0; i < this.keys.Length; ++i)
                yield return new KeyValuePair<string, Object>(this.keys[i], this.GetAssetAtIndex(i));
        }

        public IEnumerator<KeyValuePair<string, Object>> GetEnumerator()
        {
            for (int i = 0; i < this.keys.Length; ++i)
                yield return new KeyValuePair<string, Object>(this.keys[i], this.GetAssetAtIndex(i));
        }

        private int IndexOfName(string name)
        {
            // BinarySearch returns a negative complement of the insertion point when the key is
            // absent, which is folded to -1.
            int index = Array.BinarySearch(this.keys, name, StringComparer.Ordinal);
            if (index >= 0)
                return index;
            else
                return -1;
        }
        
        /// <summary>
        /// Assets shorter than the keys are lengthened to them, keeping their contents. Paths and
        /// asset names whose length differs are replaced with empty arrays, which drops their
        /// contents.
        /// </summary>
        private void OnEnable()
        {
            if (this.keys == null)
                this.keys = new string[0];

            // With 3 keys and a 5-element assets array, assets stays at 5; only shorter or null
            // arrays are resized.
            if (this.assets == null || this.assets.Length < this.keys.Length)
                Array.Resize(ref this.assets, this.keys.Length);

            if (this.paths == null || this.paths.Length != this.keys.Length)
                this.paths = new string[this.keys.Length];

            if (this.assetNames == null || this.assetNames.Length != this.keys.Length)
                this.assetNames = new string[this.keys.Length];
        }
    }
}
