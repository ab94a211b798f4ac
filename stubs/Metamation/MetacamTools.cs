/*
 * Stand-in for MetamationIntegration.MetacamTools, the bridge that drives the MetaCAM CAD/CAM host
 * program (a program installed beside Trak, not served by any registry). The host is not here, so
 * opening the bridge fails the way it does on a machine without MetaCAM: the constructor throws,
 * and the item details popups of 012 and 018 fall back on their own DXF analysis. The other members
 * are the ones those popups call (each names the machine types and properties its own way); they are
 * reached only through an opened bridge.
 */
using System;

namespace MetamationIntegration
{
    public class MetacamTools
    {
        public enum MachineType { Plasma, Laser, WaterJet, PUNCH, PRESSBRAKE, LASER = Laser }

        public enum MetacamProperty
        {
            DWIDTH, DHEIGHT, DAREA, RUNLENGTH, RUNTIME, NUMPIERCES, NTOOLS,
            META_PARTWIDTH = DWIDTH, META_PARTLENGTH = DHEIGHT, META_PARTAREA = DAREA, META_TOTALLENGTH = RUNLENGTH, META_PARTTIME = RUNTIME
        }

        public MetacamTools(bool visible)
        {
            throw new InvalidOperationException("MetaCAM is not installed on this machine.");
        }

        public double Thickness { get; set; }
        public string MaterialName { get; set; }
        public MachineType TypeOfMachine { get; set; }
        public int MachineId { get; set; }
        public bool validLayout { get; private set; }

        public bool CreatePDGFile(string dxfFile, string pdgFile) { throw new NotSupportedException(); }
        public bool CreateThumbnail(string bmpFile, int width, int height) { throw new NotSupportedException(); }
        public void CreateLayout(string layoutFile) { throw new NotSupportedException(); }
        public void CreateThumbnailLayout(string bmpFile, int width, int height) { throw new NotSupportedException(); }
        public void OpenPDFFile() { throw new NotSupportedException(); }
        public void ClosePDFFile() { throw new NotSupportedException(); }
        public double GetProperties(MetacamProperty property) { throw new NotSupportedException(); }
    }
}
