/*
 * Loads localized text entries from XML and serves them by type, id and attribute name. The lazily
 * created Instance owns dict. Initialize fills it from a zh_CN resource or a file read through
 * iOSUtil, and InitializeMemory fills it from a stream. Both scan each Text element for Type, Id,
 * Name, Explain and Condition and store four strings under that type and id. The getValue
 * overloads differ only in turning int keys into strings, and they return MissingText when the
 * lookup throws.
 */
using System;
using System.IO;
using UnityEngine;

public class TextManager
{

    public static TextManager instance_ = null;

    //	Diction：[type][ID][<Attribute>]
    public KeyPairDictonary<string, string, string, string> dict = new KeyPairDictonary<string, string, string, string>();

	//--[Text]	文字标题
	//Type=99		Type类型:文字表--菜单
    //Name=菜单名称
    //Explain=菜单功能说明
    public enum textType
    {
		/// <summary>
		/// Values match the Type numbers in the table. Cast to int to use getValue's int overloads,
		/// which look up 99 as "99".
		/// </summary>
		menu = 99,
		help_item = 100,
		help_mode = 101,
		help_control = 102
    }

    public static TextManager Instance
    {
        get
        {
            // Created on first access with an empty dictionary; nothing is loaded until Initialize
            // or InitializeMemory runs.
            if (instance_ == null)
            {
                instance_ = new TextManager();
            }
            return instance_;
        }
    }

    public TextManager()
    {

    }
    

    /// <summary>
    /// Returns its argument unchanged, with no lookup.
    /// </summary>
    public string GetText(string str)
    {
        return str;
    }

    /// <summary>
    /// For example, getValue(99, 5, "Name") reads dict["99", "5", "Name"]. Any exception from the
    /// lookup becomes the text MissingText.
    /// </summary>
    public string getValue(int type, int idx, string attrName)
    {
        try
        {
            return dict[type.ToString(), idx.ToString(), attrName];
        }
        catch (Exception e)
        {
            return "MissingText";
        }
    }

    public string getValue(int type, string idx, string attrName)
    {
        try
        {
            return dict[type.ToString(), idx, attrName];
        }
        catch (Exception e)
        {
            return "MissingText";
        }
    }

    public string getValue(string type, int idx, string attrName)
    {
        try
        {
            return dict[type, idx.ToString(), attrName];
        }
        catch (Exception e)
        {
            return "MissingText";
        }
    }

    public string getValue(string type, string idx, string attrName)
    {
        try
        {
            return dict[type, idx, attrName];
        }
        catch (Exception e)
        {
            return "MissingText";
        }
    }

    /// <summary>
    /// iOSUtil.bIsLocalLoad picks the source: a TextAsset in the zh_CN Resources folder, or the
    /// string iOSUtil returns for TextDefinition.xml.
    /// </summary>
    public void Initialize()
    {
        string data;
        if (iOSUtil.bIsLocalLoad)
        {
            TextAsset ta = (TextAsset)Resources.Load(string.Format("Xml/i18n/{0}/TextDefinition", "zh_CN"));
            data = ta.text;
        }
        else
        {
            data = iOSUtil.FileToString("TextDefinition.xml");
        }

        TinyXmlReader xml = new TinyXmlReader(data);
        // Set once before the loop and never reset per Text element. An element lacking a tag such
        // as Explain stores the value left by the previous element, or "0" for the first.
        string text_type_ = "0";
        string Id_ = "0";
        string Name_ = "0";
        string Explain_ = "0";
        string Condition_ = "0";

        while (xml.Read())
        {
            if (xml.isOpeningTag)
            {

            }
            if (xml.tagName == "Text" && xml.isOpeningTag)
            {
                // Reads this Text element's children through Read("Text") and keeps only the
                // content of the five known tags.
                while (xml.Read("Text"))
                {
                    if (xml.isOpeningTag)
                    {
                        if (xml.tagName == "Type")
                        {
                            // An empty tag is stored as MissingText instead of an empty string.
                            text_type_ = (xml.content != string.Empty) ? xml.content : "MissingText";
                        }
                        else if (xml.tagName == "Id")
                        {
                            Id_ = (xml.content != string.Empty) ? xml.content : "MissingText";
                        }
                        else if (xml.tagName == "Name")
                        {
                            Name_ = (xml.content != string.Empty) ? xml.content : "MissingText";
                        }
                        else if (xml.tagName == "Explain")
                        {
                            Explain_ = (xml.content != string.Empty) ? xml.content : "MissingText";
                        }
                        else if (xml.tagName == "Condition")
                        {
                            Condition_ = (xml.content != string.Empty) ? xml.content : "MissingText";
                        }
                    }
                }
                //添加到字典
                dict[text_type_, Id_, "Id"] = Id_;
                // With the Id entry, each element writes four entries under (type, id); a later
                // element with the same type and id overwrites all four.
                dict[text_type_, Id_, "Name"] = Name_;
                dict[text_type_, Id_, "Explain"] = Explain_;
                dict[text_type_, Id_, "Condition"] = Condition_;
                
            }
        }

    }

    /// <summary>
    /// Parses the same way as Initialize. Disposing the StreamReader also closes ms, so the caller
    /// cannot reuse the stream.
    /// </summary>
    public void InitializeMemory(MemoryStream ms)
    {
        using (StreamReader sr = new StreamReader(ms))
        {
            TinyXmlReader xml = new TinyXmlReader(sr.ReadToEnd());
            string text_type_ = "0";
            string Id_ = "0";
            string Name_ = "0";
            string Explain_ = "0";
            string Condition_ = "0";

            while (xml.Read())
            {
                if (xml.isOpeningTag)
                {

                }
                if (xml.tagName == "Text" && xml.isOpeningTag)
                {
                    while (xml.Read("Text"))
                    {
                        if (xml.isOpeningTag)
                        {
                            if (xml.tagName == "Type")
                            {
                                text_type_ = (xml.content != string.Empty) ? xml.content : "MissingText";
                            }
                            else if (xml.tagName == "Id")
                            {
                                Id_ = (xml.content != string.Empty) ? xml.content : "MissingText";
                            }
                            else if (xml.tagName == "Name")
                            {
                                Name_ = (xml.content != string.Empty) ? xml.content : "MissingText";
                            }
                            else if (xml.tagName == "Explain")
                            {
                                Explain_ = (xml.content != string.Empty) ? xml.content : "MissingText";
                            }
                            else if (xml.tagName == "Condition")
                            {
                                Condition_ = (xml.content != string.Empty) ? xml.content : "MissingText";
                            }
                        }
                    }
                    //添加到字典
                    dict[text_type_, Id_, "Id"] = Id_;
                    dict[text_type_, Id_, "Name"] = Name_;
                    dict[text_type_, Id_, "Explain"] = Explain_;
                    dict[text_type_, Id_, "Condition"] = Condition_;

                }
            }
        }

    }

    
}
