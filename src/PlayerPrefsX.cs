using System;
using System.Text;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerPrefsX : MonoBehaviour
{
    /// <summary>
    /// Adds vector3 support for the Unity's PlayerPrefs class.
    /// </summary>
    public static bool SetVector3(string key, Vector3 vector)
    {
        return SetFloatArray(key, new float[]
        {
            vector.x,
            vector.y,
            vector.z
        });
    }

    /// <summary>
    /// Gets the vector (as Vector3) from the PlayerPrefs class.
    /// </summary>
    public static Vector3 GetVector3(string key)
    {
        float[] floatArray = GetFloatArray(key);

        // A missing key or fewer than three stored values gives Vector3.zero; extra values are
        // ignored.
        if (floatArray.Length >= 3)
            return new Vector3(floatArray[0], floatArray[1], floatArray[2]);
        else
            return Vector3.zero;
    }

    /// <summary>
    /// Sets an int array to the PlayerPrefs.
    /// </summary>
    public static bool SetIntArray(string key, int[] intArray)
    {
        // An empty array is not saved and returns false, so a key never holds an empty string.
        if (intArray.Length == 0)
            return false;

        StringBuilder builder = new StringBuilder();

        int i = 0;

        // Writes "|" only between values, e.g. {1,2,3} becomes "1|2|3".
        for (; i < intArray.Length - 1; i++)
            builder.Append(intArray[i]).Append("|");

        builder.Append(intArray[i]);

        try
        {
            PlayerPrefs.SetString(key, builder.ToString());
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Gets an int array from the PlayerPrefs.
    /// </summary>
    public static int[] GetIntArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // "|"[0] is the char '|'; the string overload of Split does not take a single char
            // here.
            string[] values = PlayerPrefs.GetString(key).Split("|"[0]);
            int[] intArray = new int[values.Length];

            for (int i = 0; i < values.Length; i++)
            {
                intArray[i] = UnityBuiltins.parseInt(values[i]);
            }

            return intArray;
        }
        else
        {
            return new int[0];
        }
    }

    /// <summary>
    /// Gets an int array from the PlayerPrefs. If the int array doesn't exist it will be created with size defaultSize and default value defaultValue.
    /// </summary>
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        // defaultSize must not be negative, or the array allocation throws.
        if (PlayerPrefs.HasKey(key))
            return GetIntArray(key);
        else
        {
            int[] intArray = new int[defaultSize];

            for (int i = 0; i < defaultSize; i++)
                intArray[i] = defaultValue;

            return intArray;
        }
    }

    /// <summary>
    /// Sets a float array to the PlayerPrefs.
    /// </summary>
    public static bool SetFloatArray(string key, float[] floatArray)
    {
        if (floatArray.Length == 0)
            return false;

        StringBuilder builder = new StringBuilder();

        int i = 0;

        for (; i < floatArray.Length - 1; i++)
            builder.Append(floatArray[i]).Append("|");

        // Floats are written with the current culture, so a comma-decimal locale may not parse
        // back the same.
        builder.Append(floatArray[i]);

        try
        {
            PlayerPrefs.SetString(key, builder.ToString());
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Gets a float array from the PlayerPrefs.
    /// </summary>
    public static float[] GetFloatArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] values = PlayerPrefs.GetString(key).Split("|"[0]);
            float[] floatArray = new float[values.Length];

            for (int i = 0; i < values.Length; i++)
            {
                floatArray[i] = UnityBuiltins.parseFloat(values[i]);
            }

            return floatArray;
        }
        else
        {
            return new float[0];
        }
    }

    /// <summary>
    /// Gets a float array from the PlayerPrefs. If the float array doesn't exist it will be created with size defaultSize and default value defaultValue.
    /// </summary>
    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
            return GetFloatArray(key);
        else
        {
            float[] floatArray = new float[defaultSize];

            for (int i = 0; i < defaultSize; i++)
                floatArray[i] = defaultValue;

            return floatArray;
        }
    }

    /// <summary>
    /// Sets a string array to the PlayerPrefs with the char separator between the strings.
    /// </summary>
    public static bool SetStringArray(string key, string[] stringArray, char separator)
    {
        // Strings that contain the separator will be split into extra items on reading.
        if (stringArray.Length == 0)
            return false;

        try
        {
            PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray));
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Sets a string array to the PlayerPrefs with the separator '\n' between the strings.
    /// </summary>
    public static bool SetStringArray(string key, string[] stringArray)
    {
        return SetStringArray(key, stringArray, "\n"[0]);
    }

    /// <summary>
    /// Gets a string array from the PlayerPrefs with the given separator.
    /// </summary>
    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split(separator);
        }
        else
        {
            return new string[0];
        }
    }

    /// <summary>
    /// Gets a string array from the PlayerPrefs using the separator '\n'.
    /// </summary>
    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split("\n"[0]);
        }
        else
        {
            return new string[0];
        }
    }

    /// <summary>
    /// Gets a string array from the PlayerPrefs with the given separator. If the string array doesn't exist it will be created with size defaultSize and default
    /// string defaultValue.
    /// </summary>
    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
            return PlayerPrefs.GetString(key).Split(separator);
        else
        {
            string[] stringArray = new string[defaultSize];

            for (int i = 0; i < defaultSize; i++)
                stringArray[i] = defaultValue;

            return stringArray;
        }
    }

    /// <summary>
    /// Gets a string array from the PlayerPrefs using the separator '\n'. If the string array doesn't exist it will be created with size defaultSize and default
    /// string defaultValue.
    /// </summary>
    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        return GetStringArray(key, "\n"[0], defaultValue, defaultSize);
    }
}
