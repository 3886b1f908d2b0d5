/*
 * Writes diagnostic text reports to log files when an on-screen button is pressed. OnGUI draws a
 * button at btnRect, and a click runs WriteToFile, which calls one writer for each enabled flag.
 * Each writer builds a path with SDCardPath, stamped with Time.time, then writes a timestamped
 * header and passes a DataItem list to CreatFile, which writes one line per item through WriteTo.
 * InitDataItem builds a DataItem from an object's runtime memory size, name and instance ID, and
 * SortDataItem orders a list largest first. WriteFileObjInscene writes a separate report that
 * lists every GameObject it finds with its material names.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One report row: an object's instance ID, its runtime memory size in bytes, and its name.
/// </summary>
internal class DataItem
{
    public int id;

    public int size;

    public string name;
}

public class MemoryOccupy : MonoBehaviour
{

    public bool LogMesh=true;
    public bool LogTexture=true;
    public bool LogGameObj=true;
    public bool LogMaterial = true;
    public bool LogObjInscene = true;
    /// <summary>
    /// Width the name is padded to in rows marked as repeats, so the marker lines up in a column;
    /// longer names are not cut.
    /// </summary>
    public int nameLength=64;
    /// <summary>
    /// Screen rectangle for the dump button in GUI coordinates: x 100, y 100, 130 wide, 100 high.
    /// </summary>
    public Rect btnRect = new Rect(100, 100,130,100);
    void OnGUI()
    {
        if (GUI.Button(btnRect, "MemOccupy"))
        {
            WriteToFile();
        }
    }

    public void WriteFileMeshs()
    {
        // The file name carries Time.time, so two dumps in the same frame resolve to the same path
        // and the File.Exists check skips the second.
        string path = SDCardPath("Meshs__" + Time.time + ".txt", "//Log");
        List<DataItem> dataList = new List<DataItem>();
        if (!File.Exists(path))
        {
            StreamWriter sw = File.CreateText(path);
            sw.BaseStream.Seek(0, SeekOrigin.End);
            sw.Write("\n--打印时间" + Time.time + "-------------------------------------------------------------------------------------\n");
            CreatFile(sw, dataList);
            sw.Flush();
            sw.Close();
        }
    }

    public void WriteFileTextures()
    {
        string path = SDCardPath("Texture__" + Time.time + ".txt", "//Log");
        List<DataItem> dataList = new List<DataItem>();
        if (!File.Exists(path))
        {
            StreamWriter sw = File.CreateText(path);
            sw.BaseStream.Seek(0, SeekOrigin.End);
            sw.Write("\n--打印时间" + Time.time + "-------------------------------------------------------------------------------------\n");
            CreatFile(sw, dataList);
            sw.Flush();
            sw.Close();
        }
    }

    public void WriteFileMaterial()
    {
        string path = SDCardPath("Material__" + Time.time + ".txt", "//Log");
        List<DataItem> dataList = new List<DataItem>();
        if (!File.Exists(path))
        {
            StreamWriter sw = File.CreateText(path);
            sw.BaseStream.Seek(0, SeekOrigin.End);
            sw.Write("\n--打印时间" + Time.time + "-------------------------------------------------------------------------------------\n");
            CreatFile(sw, dataList);
            sw.Flush();
            sw.Close();
        }
    }

    public void WriteFileObj()
    {
        string path = SDCardPath("GameObj__" + Time.time + ".txt", "//Log");
        List<DataItem> dataList = new List<DataItem>();
        if (!File.Exists(path))
        {
            StreamWriter sw = File.CreateText(path);
            sw.BaseStream.Seek(0, SeekOrigin.End);
            sw.Write("\n--打印时间" + Time.time + "-------------------------------------------------------------------------------------\n");
            CreatFile(sw, dataList);
            sw.Flush();
            sw.Close();
        }
    }

    private void WriteFileObjInscene()
    {
        string path = SDCardPath("ObjInScene__" + Time.time + ".txt", "//Log");

        if (!File.Exists(path))
        {
            StreamWriter sw = File.CreateText(path);
            sw.BaseStream.Seek(0, SeekOrigin.End);
            sw.Write("\n--打印时间" + Time.time + "-------------------------------------------------------------------------------------\n");
            // Collects the GameObjects Unity reports as active and loaded; each is written by
            // name, followed by indented material lines.
            Object[] objectList = UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
            foreach (GameObject go in objectList)
            {
                sw.Write(" " + go.name + "\n");
                // A MeshRenderer takes precedence over a UITexture: an object with both lists only
                // the renderer's materials.
                if(go.GetComponent<MeshRenderer>() != null)
                {
                    foreach(Material m in go.GetComponent<MeshRenderer>().materials)
                    {
                        sw.Write("    ----" + m.name + "\n");
                    }
                }
                else if (go.GetComponent<UITexture>() != null)
                {
                    // Concatenating the material writes its ToString text rather than only its
                    // name.
                    sw.Write("    ----" + go.GetComponent<UITexture>().material + "\n");
                }
                sw.Write("\n");
            }
            sw.Flush();
            sw.Close();
        }
    }

    /// <summary>
    /// For each item, scans the whole list for another item with the same name but a different
    /// instance ID, so work grows with the square of the list size. With items (1,"Rock"),
    /// (2,"Rock") and (3,"Tree"), the first two are written as repeats and the third plainly.
    /// </summary>
    private void CreatFile(StreamWriter sw, List<DataItem> dataList)
    {
        int num = 0;
        bool repeat = false;
        foreach (DataItem data in dataList)
        {
            foreach (DataItem data2 in dataList)
            {
                // The break keeps the flag true once a match is found; without it, a later
                // non-matching item would reset the flag to false.
                if((data.name == data2.name) && (data.id != data2.id))
                {
                    repeat = true;
                    break;
                }
                else
                {
                    repeat = false;
                }
            }

            WriteTo(sw, data, repeat);
            num++;
        }
    }

    private DataItem InitDataItem(UnityEngine.Object t)
    {
        DataItem item = new DataItem();
        // The size is in bytes; WriteTo converts it to megabytes.
        item.size = UnityEngine.Profiler.GetRuntimeMemorySize(t);
        item.name = t.name;
        item.id = t.GetInstanceID();
        return item;
    }

    /// <summary>
    /// Android uses persistentDataPath and ignores extraPath; the Windows player and editor use
    /// dataPath plus extraPath; any other platform leaves workPath empty, so the result is "//"
    /// plus the file name. In the editor, "Meshs__3.5.txt" with "//Log" becomes dataPath +
    /// "//Log//Meshs__3.5.txt".
    /// </summary>
    private string SDCardPath(string path, string extraPath = "")
    {
        string workPath = string.Empty;

        if(Application.platform == RuntimePlatform.Android)
        {
            workPath = Application.persistentDataPath;
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            workPath = Application.dataPath + extraPath;
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            workPath = Application.dataPath + extraPath;
        }
        return workPath + "//" + path;
    }

    /// <summary>
    /// Runs the enabled dumps in a fixed order (materials, meshes, textures, then GameObjects), and
    /// each writes its own file.
    /// </summary>
    private void WriteToFile()
    {
        if (LogMaterial)
        {
            WriteFileMaterial();
        }
        if (LogMesh)
        {
            WriteFileMeshs();
        }
        if (LogTexture)
        {
            WriteFileTextures();
        }
        if (LogGameObj)
        {
            WriteFileObj();
        }
        
    }

    private void WriteTo(StreamWriter sw, DataItem data, bool isRepeat = false)
    {
        // Divides bytes by 1048576 and formats with at least two integer digits and five decimals:
        // 3145728 bytes gives "03.00000", and 524288 gives "00.50000".
        string sizesStr = (data.size / (float)(1024 * 1024)).ToString("00.00000");
        if (isRepeat)
        {
            // The ID is zero-padded to five digits, so 42 becomes "00042".
            sw.Write("{0}          {1}\r\n", sizesStr + "  MB", "            " + data.id.ToString("00000") + "  " + data.name.PadRight(nameLength) + "repeat");
        }
        else
        {
            sw.Write("{0}          {1}\r\n", sizesStr + "  MB", "            " + data.id.ToString("00000") + "  " + data.name);
        }
        
    }

    /// <summary>
    /// Sorts in place by size, largest first; equal sizes compare as 0, and List.Sort is unstable,
    /// so their relative order is not kept.
    /// </summary>
    private void SortDataItem(List<DataItem> dataList)
    {
        dataList.Sort(delegate (DataItem x, DataItem y)
        {
            if (x.size > y.size)
            {
                return -1;
            }
            else
            {
                if (x.size < y.size)
                {
                    return 1;
                }
            }
            return 0;
        });
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
        }
    }
}
