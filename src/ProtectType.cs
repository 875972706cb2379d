/*
 * Keeps an int encrypted in memory, using a 16-character key drawn at random per instance from the
 * 62 letters and digits in words. The setter stores a plain copy and an AES-encrypted string. The
 * getter decrypts and parses the string, while GetDisplayValue returns the plain copy.
 */
using UnityEngine;

public class ProtectType {

    protected string cipherKey;
    protected string encryptedValue;

    protected long do_not_hacking;
    protected static string words = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

    public ProtectType() {
        this.Init(0);
    }

    public ProtectType(int val)
    {
        this.Init(val);
    }

    public void Init(int val) {

        for(int i=0; i<16; ++i) 
        {
            cipherKey += words[Random.Range(0, 62)];
        }

        do_not_hacking = val;
        Value = val;
    }

    public int Value
    {
        get
        {
            AESCipher cipher = AESCipher.Instance;
            // AESCipher is a shared instance, so it is re-keyed before every use.
            cipher.Init(cipherKey, cipherKey);
            string raw = cipher.Decrypt(encryptedValue);
            return int.Parse(raw);
        }

        set
        {
            do_not_hacking = value;

            string raw = value.ToString();

            AESCipher cipher = AESCipher.Instance;
            cipher.Init(cipherKey, cipherKey);

            encryptedValue = cipher.Encrypt(raw);
        }
    }

    public long GetDisplayValue {
        get {
            return do_not_hacking;
        }
    }
}
