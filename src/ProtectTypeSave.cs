/*
 * Stores an int in PlayerPrefs under the given key, encrypted with the shared
 * DataManager.ProtectTypeSaveKey, so the value survives restarts. Every read of Value decrypts
 * from PlayerPrefs. Every write re-encrypts and saves, and also keeps a plain copy for
 * GetDisplayValue.
 */
using UnityEngine;

public class ProtectTypeSave  
{
    protected string cipherKey;

    protected int can_not_be_hacked;
    protected readonly string key;

    public ProtectTypeSave(string key)
    {
        this.key = key;
        this.Init();
    }

    public void Init()
    {
        cipherKey = DataManager.Instance.ProtectTypeSaveKey;

        // A missing entry reads as an empty string, so the first run writes 0. Otherwise the
        // stored value is decrypted and written back through the setter, which fills the plain
        // copy.
        if(PlayerPrefs.GetString(key) == null || PlayerPrefs.GetString(key) == string.Empty)
        {
            this.Value = 0;
        }
        else
        {
            AESCipher cipher = AESCipher.Instance;
            cipher.Init(cipherKey, cipherKey);

            string raw = cipher.Decrypt(PlayerPrefs.GetString(key));
            this.Value = int.Parse(raw);
        }
    }

    public int Value
    {
        get
        {
            AESCipher cipher = AESCipher.Instance;
            cipher.Init(cipherKey, cipherKey);
            string raw = cipher.Decrypt(PlayerPrefs.GetString(key));
            return int.Parse(raw);
        }

        set
        {
            can_not_be_hacked = value;

            string raw = value.ToString();

            AESCipher cipher = AESCipher.Instance;
            cipher.Init(cipherKey, cipherKey);

            string enc = cipher.Encrypt(raw);

            PlayerPrefs.SetString(key, enc);
        }
    }

    public int GetDisplayValue {
        get {
            return can_not_be_hacked;
        }
    }
}
