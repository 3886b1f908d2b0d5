/*
 * Checks one goal against a pve_game_data record. type picks which counter to read, symbol picks
 * how it is compared with value, and progres_info is a format string for showing progress.
 * get_courrent_value reads the counter. is_success compares it. progress_info formats it. Type 151
 * also carries a time limit, which getTime returns, and it adds a game-completed requirement.
 */
using System;
using UnityEngine;

public class condition
{
    public string description;
    public byte type;       // 조건 아이템 or 스코어 타입
    public string symbol;
    public int value;
    public string progres_info;

    int get_courrent_value(pve_game_data data)
    {
        // The type ranges select the counter. Below 50 reads used_item_times, 50–99 reads
        // defense_item_times, and 100–149 reads be_attacked_by_item_times, each keyed by type cast
        // to GameItem. Types of 150 and up go to get_result.
        if (type < 50)
            return data.used_item_times[(GameItem)type];
        else if (type < 100)
            return data.defense_item_times[(GameItem)type];
        else if (type < 150)
            return data.be_attacked_by_item_times[(GameItem)type];

        return data.get_result((CONDITION_TYPE)type);
    }

    /// <summary>
    /// Returns -1 for every type except 151.
    /// </summary>
    public int getTime()
    {
        if (type == 151)
        {
            return value;
        }

        return -1;
    }

    public bool is_success(pve_game_data data)
    {
        int result = get_courrent_value(data);
        bool success = false;

        // An unrecognised symbol leaves success false.
        switch (symbol)
        {
            case "==":
                success = result == value;
                break;
            case ">":
                success = result > value;
                break;
            case "<":
                success = result < value;
                break;
            case ">=":
                success = result >= value;
                break;
            case "<=":
                success = result <= value;
                break;
            case "!=":
                success = result != value;
                break;
        }

        if (type == 151)
        {
            success = success && data.complete_game_rank != -1 && data.is_complete_game;
        }

        return success;
    }

    public string progress_info(pve_game_data data)
    {
        int result = get_courrent_value(data);

        // The value is clamped for > and >= goals so progress never shows past the target: value
        // 10 and result 14 displays 10.
        if (symbol.Equals(">=") || symbol.Equals(">"))
            result = result <= value ? result : value;

        return string.Format(progres_info, result);
    }
}
