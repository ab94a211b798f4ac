/*
 * Declares an embedded COM interop interface, matched to the COM type by its GUID, that exposes
 * four methods by fixed dispatch id.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Media;

namespace MetaCAMLib
{
    [ComImport()]
    [Guid("2D07DD93-43E0-47B2-823A-8AD63B6534F1")]
    [TypeIdentifier()]
    public interface IaMetaCAM 
    {
        /// <summary>
        /// Dispatch ids must equal the COM type's own ids, or the calls reach the wrong member.
        /// </summary>
        [DispId(1610743834)]
        void Show([In()] int nFlag);
        [DispId(1610743841)]
        void ShutdownAfter([In()] int seconds);
        /// <summary>
        /// The file path is marshaled as a COM BSTR.
        /// </summary>
        [DispId(1610743845)]
        void SetErrorLog([In(), MarshalAs(UnmanagedType.BStr)] string file, [In()] int flags);
        [DispId(1610743856)]
        void ExportConfigTXT([In()] int nDatum, [In()] int nSubDatum, [In(), MarshalAs(UnmanagedType.BStr)] string file, [In()] int flags);
    }
}
