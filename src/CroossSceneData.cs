/*
 * Static list of Data entries that persists across Unity scene loads, because static fields are
 * not reset by a scene change. Callers empty it with SetNewData or Clear, append with AddData, and
 * read the live list through GetData.
 */
using AirportNew.AirportEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class CroossSceneData
{
    static List<Data> datas = new List<Data>();

    public static void SetNewData()
    {
        if (datas.Count > 0)
        {
            datas.RemoveRange(0, datas.Count);
        }
    }

    public static void AddData(Data data)
    {
        Debug.Log("Add => " + data.passanger.ToString());
        datas.Add(data);
    }

    static void RemoveData(Data data)
    {
        // Matches on passenger only, so every entry for that passenger is removed whatever its id
        // or color.
        datas.RemoveAll(d => d.passanger == data.passanger);
    }

    public static void Clear()
    {
        datas.Clear();
    }

    static bool IsContains(Data data)
    {
        // True when any entry has the same passenger, regardless of id or color.
        return datas.Where(d => d.passanger == data.passanger).Count() > 0;
    }

    public static List<Data> GetData()
    {
        return datas;
    }
}

public struct Data
{
    public int id;
    public Passanger passanger;
    public ColorsEnum color;

    public Data(int id, ColorsEnum color)
    {
        this.id = id;
        // The passenger is the id cast to the enum, so id 2 gives the Passanger member with value
        // 2; an id with no member still casts without error.
        this.passanger = (Passanger)id;
        this.color = color;
    }

    public override string ToString()
    {
        return id + " => " + passanger.ToString() + " => " + color.ToString();
    }
}
