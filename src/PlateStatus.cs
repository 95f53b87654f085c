/*
 * Integer codes for plate state, compared with Plate.plateStatus and PlateData.status.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

using UnityEngine;

public static class PlateStatus
{
    public static int None = 0;
    public static int Lock = 1;
    public static int Unlock = 2;
}
