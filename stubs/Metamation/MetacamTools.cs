/*
 * Stand-in for MetamationIntegration.MetacamTools, the bridge that drives the MetaCAM CAD/CAM host
 * program (a program installed beside Trak, not served by any registry). The host is not here, so
 * opening the bridge fails the way it does on a machine without MetaCAM: the constructor throws,
 * and 012's ItemDetailsPopup falls back on its own DXF analysis. The other members are the ones
 * that popup calls; they are reached only through an opened bridge.
 */
using System;

namespace MetamationIntegration
{
    public class MetacamTools
    {
        public enum MachineType { Plasma, Laser, WaterJet }

        public enum MetacamProperty { DWIDTH, DHEIGHT, DAREA, RUNLENGTH, RUNTIME, NUMPIERCES, NTOOLS }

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
