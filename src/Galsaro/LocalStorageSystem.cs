using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Galsaro
{
    /// <summary>
    /// Something kept between runs: it puts its strings in order on Save and gets them in the same
    /// order on Load.
    /// </summary>
    public interface ILocalStorage
    {
        string Name();

        void Save(LocalStorageSystem manager);

        void Load(LocalStorageSystem manager);
    }

    /// <summary>
    /// Saves and loads the registered storages, each as its ordered strings in
    /// persistentDataPath/LocalStorage/&lt;Name&gt;.json.
    /// </summary>
    public class LocalStorageSystem : Singleton<LocalStorageSystem>
    {
        private List<ILocalStorage> mStorages = new List<ILocalStorage>();
        private List<string> mStrings = new List<string>();
        private int mNext;

        public void Register(ILocalStorage storage)
        {
            if (!mStorages.Contains(storage))
            {
                mStorages.Add(storage);
            }
        }

        public void PutString(string value)
        {
            mStrings.Add(value);
        }

        /// <summary>
        /// The next saved string; empty past the end (a storage that saved fewer strings).
        /// </summary>
        public string GetString()
        {
            return mNext < mStrings.Count ? mStrings[mNext++] : string.Empty;
        }

        public void SaveAll()
        {
            foreach (ILocalStorage storage in mStorages)
            {
                mStrings = new List<string>();
                storage.Save(this);
                string path = PathOf(storage);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, System.Text.Json.JsonSerializer.Serialize(mStrings));
            }
        }

        /// <summary>
        /// Loads each registered storage that has been saved before.
        /// </summary>
        public void LoadAll()
        {
            foreach (ILocalStorage storage in mStorages)
            {
                string path = PathOf(storage);
                if (!File.Exists(path))
                {
                    continue;
                }
                mStrings = System.Text.Json.JsonSerializer.Deserialize<List<string>>(File.ReadAllText(path));
                mNext = 0;
                storage.Load(this);
            }
        }

        private static string PathOf(ILocalStorage storage)
        {
            return Path.Combine(Application.persistentDataPath, "LocalStorage", storage.Name() + ".json");
        }
    }
}
