/*
 * Holds a map camera row: the x and z bounds plus two positions stored as text. Init parses the
 * text into the MyPos and PkPos vectors.
 */
using UnityEngine;

public class MapCameraCfg : ICfg
{
    public int id;
    public string myPos;
    public string pkPos;
    public int minX;
    public int maxX;
    public int minZ;
    public int maxZ;

    public Vector3 MyPos { get; private set; }

    public Vector3 PkPos { get; private set; }

    public string GetKey()
    {
        return id.ToString();
    }

    /// <summary>
    /// Both vectors hold their default value until Init runs.
    /// </summary>
    public void Init()
    {
        MyPos = StringUtil.StringToVector3One(myPos, '|', ',');
        PkPos = StringUtil.StringToVector3One(pkPos, '|', ',');
    }
}
