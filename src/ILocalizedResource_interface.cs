/*
 * Defines the localization contract (fonts, typed resources, indexed strings, text encoding) and a
 * two-value queue mode.
 */
using System;
using UnityEngine;

public interface ILocalizedResource
{
	Font getFont(string p_font);
	T LoadResource<T>(string p_path) where T : UnityEngine.Object;
	string GetString(int p_stringIdx);
	string encode(string p_string);
}

public enum TTSQueueMode
{
    Flush,
    Add
};
