/*
 * Lists the zombie types and groups their names into four static arrays, t1 to t4, plus helpers
 * that drop a leading crawl prefix from names.
 */
using System;
using System.Linq;
using UnityEngine;

public static class Const
{
    public enum ZombieType
    {
        crawlFatZombie1,
        crawlFatZombie2,
        crawlFemaleZombie1,
        crawlFemaleZombie2,
        crawlMaleZombie1,
        crawlMaleZombie2,

        dog,

        FatZombie1,
        FatZombie2,
        FemaleZombie1,
        FemaleZombie2,
        FemaleZombie3,
        FemaleZombie4,
        MaleZombie1,
        MaleZombie2,
        MaleZombie3,
        MaleZombie4,

        pangpang_gai,
        police,
		
		RemoteMaleZombie1,
		RemoteMaleZombie2,

        MaleRunZombie1,
        MaleRunZombie2,
        FemaleRunZombie1,
        FemaleRunZombie2,
        FatRunZombie1,
        FatRunZombie2


    };

    /// <summary>
    /// Entries are spelled like ZombieType members; RemoteMaleZombie1 and RemoteMaleZombie2 appear
    /// in none of the arrays.
    /// </summary>
    public static string[] t1 = { "FemaleZombie1", "FemaleZombie2", "FemaleZombie3", "FemaleZombie4",
								  "MaleZombie1", "MaleZombie2", "MaleZombie3","MaleZombie4",
								  "dog"};

    public static string[] t2 = { "crawlFemaleZombie1", "crawlMaleZombie1","FatZombie1","FatZombie2",
                                "MaleRunZombie1","MaleRunZombie2","FemaleRunZombie1","FemaleRunZombie2"};

    public static string[] t3 = { "crawlFemaleZombie2","crawlMaleZombie2" , "crawlFatZombie1", "crawlFatZombie2",
                                  "FatRunZombie1","FatRunZombie2","pangpang_gai"};
    public static string[] t4 = { "police" };


    /// <summary>
    /// Edits the array in place, so passing one of the public arrays changes it for every later
    /// reader; e.g. crawlFatZombie1 becomes FatZombie1.
    /// </summary>
    public static void ChangeCrawlZombies(string[] zombieList)
    {
        for (int i = 0; i < zombieList.Length; ++i)
        {
            if (zombieList[i].Contains("crawl"))
            {
                // Substring(5) removes the first five characters, which equal crawl only because
                // the word is a prefix in every listed name.
                zombieList[i] = zombieList[i].Substring(5);
            }
        }
    }

    public static string GetZombieName(string _name)
    {
        string name = _name;
        if (_name.Contains("crawl"))
        {
            name = _name.Substring(5);
        }
        return name;
    }

}
