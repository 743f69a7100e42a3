/*
 * Holds the saved account name, uid and history in a singleton and persists them through
 * LocalStorageSystem under the class name. Load reads the strings in the same order that Save
 * writes them, so reordering either one breaks the other.
 */
using UnityEngine;
using Galsaro;

namespace Priravel
{
    public class LocalAccountStorage : Singleton<LocalAccountStorage>, ILocalStorage
    {
        public string name = string.Empty;
        public string uid = string.Empty;
        public string AccountHistory = string.Empty;

        public string Name()
        {
            return typeof(LocalAccountStorage).Name;
        }

        public void Save(LocalStorageSystem manager)
        {
            manager.PutString(name);
            manager.PutString(uid);
            manager.PutString(AccountHistory);
        }

        public void Load(LocalStorageSystem manager)
        {
            name = manager.GetString();
            uid = manager.GetString();
            AccountHistory = manager.GetString();
        }
    }
}
