using System.Drawing;

namespace ObviNix.Core.Presentation.WinForm.Updater.Properties
{
    /// <summary>
    /// Textos e imagenes del actualizador. Cada texto es el nombre del recurso, con los lugares {n} que se formatean,
    /// como los textos de AppServiceClientWrapper. Las imagenes son marcadores en blanco y los certificados SSL no
    /// estan disponibles: cada uno es null, y el canal https se abre sin certificado de cliente.
    /// </summary>
    internal static class Resources
    {
        internal static string frmUpdateAcceptCaption => "Properties.Resources.frmUpdateAcceptCaption {0}";
        internal static string lblNewVersion => "Properties.Resources.lblNewVersion {0}";
        internal static string lblLegend => "Properties.Resources.lblLegend";
        internal static string frmUpdateDownload => "Properties.Resources.frmUpdateDownload {0}";
        internal static string msgError => "Properties.Resources.msgError";
        internal static string msgDownloading => "Properties.Resources.msgDownloading {0} {1} {2}";
        internal static string msgInstalling => "Properties.Resources.msgInstalling {0}";
        internal static string msgTotalUpdateProgress => "Properties.Resources.msgTotalUpdateProgress {0} {1} {2} {3}";

        internal static Bitmap update => new Bitmap(94, 94);
        internal static Bitmap Close_24 => new Bitmap(24, 24);
        internal static Bitmap Download_24 => new Bitmap(24, 24);
        internal static Bitmap android_icon_36x36 => new Bitmap(36, 36);

        internal static byte[] cert_alnelin_20170206_20190206 => null;
        internal static byte[] cert_alnelin_20190107_20210206 => null;
        internal static byte[] cert_alnelin_20210206_20220226 => null;
        internal static byte[] cert_alnelin_20211110_20221212 => null;
        internal static byte[] cert_alnelin_com_ar_20221205_20230305 => null;
        internal static byte[] cert_galbelio_20180606_2020606 => null;
        internal static byte[] cert_galbelio_20200512_20220513 => null;
        internal static byte[] cert_galbelio_20220505_20230606 => null;
        internal static byte[] cert_galbelio_20230605_20240505 => null;
        internal static byte[] cert_veldevia_20180924_20190921 => null;
        internal static byte[] cert_teltania_20190919_20210918 => null;
        internal static byte[] cert_teltania_20210816_20220917 => null;
        internal static byte[] cert_teltania_20220910_20230817 => null;
        internal static byte[] cert_carga_20230818_20231116 => null;
    }
}
