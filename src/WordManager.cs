/*
 * Loads a tab-separated word table once, at construction. Each trimmed line with exactly two
 * fields becomes a key and value, and a repeated key makes Add throw. GetWord logs a missing key
 * and returns an empty string.
 */
using UnityEngine;
using System.Collections.Generic;
public class WordManager
{
    private Dictionary<string,string> enDic = new Dictionary<string, string>();
	public WordManager()
	{
		//构造初始化语言包
		TextAsset en = Resources.Load(GameSetting.RES_TEXT_WORD_CN,typeof(TextAsset)) as TextAsset;
        string[] lines = en.text.Split('\n');
        foreach(string line in lines)
        {
            string[] kv = line.Trim().Split('\t');
            if(kv.Length==2)
            {
                enDic.Add(kv[0],kv[1]);
            }
        }
	}
	public string GetWord(string key)
	{
        try
        {
            return enDic[key.Trim()].Trim();
        } 
        catch
        {
            Debug.LogError("NotFoundKey:"+key);
        }
        return string.Empty;
	}
    public static string Trim(string word)
    {
        word = word.Trim(new char[] { ' ', '\'', '\"', '\n', '\r', '\0' });
        return word;
    }
}
