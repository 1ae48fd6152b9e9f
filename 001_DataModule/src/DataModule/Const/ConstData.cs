namespace DataModule.Const
{
    /// <summary>
    /// Fixed folder, file and key names. Changing one changes which file on disk is read or
    /// written.
    /// </summary>
    public static class ConstData
    {
        #region SDFiConfig
        public const string SDFI_CONFIGDIR = "SDFiConfig";
        #endregion

        #region Config
        /// <summary>
        /// Main view configuration file. The backup file name sits beside it.
        /// </summary>
        public const string CONFIGNAME = "view.config";
        public const string CONFIGNAME_BACKUP = "backup.config";
        #endregion ~config

        #region Image
        /// <summary>
        /// Suffixes and folder names used when building edited image file names.
        /// </summary>
        public const string EDITIMAGESUFFIX = "edit";
        public const string IMAGEEDIT_CONFIGNAME = "ImageEdit.config";
        public const string IMAGEEDIT_BACKUP = "ImageEditBackup.config";
        public const string EDITIMAGEFORONE2 = "out";
        public const string EDITIMAGESAVESUFFIX = "LastSave";
        public const string ROTATIONIMAGEPATH = "raw";
        public const string EDITIMAGETEMP = "Temp";
        #endregion ~Image
        #region Path
        /// <summary>
        /// Config 파일이 있는 폴더 이름
        /// </summary>
        public const string CONFIGDIR = "Config";
        /// <summary>
        /// 캡쳐이미지 파일이 있는 폴더 이름
        /// </summary>
        public const string CAPTUREPATH = "Capture";
        /// <summary>
        /// 이미지 에디팅 되기전 파일의 복사본이 있는 폴더 이름
        /// </summary>
        public const string IMAGEEDIT_ORIGIN_COPY_PATH = "Origin";
        #endregion

        /// <summary>
        /// Config.xml 구성
        /// </summary>
        public const string CONFIGROOT = "config";
        /// <summary>
        /// Config.xml 구성
        /// </summary>
        public const string CONFIITEM = "item";
        /// <summary>
        /// Config.xml 구성
        /// </summary>
        public const string CONFIGCOMMON = "Common";

        /// <summary>
        /// Image Save for Jpeg
        /// </summary>
        public const int JPEGQUALITY = 2000;

        /// <summary>
        /// In these patterns, MM is the month and mm is the minute. HH is the 24-hour clock.
        /// </summary>
        public const string APPDATEFORMAT = "yyyy-MM-dd";
        public const string APPTIMEFORMAT = "HH:mm:ss";
        public const string APPDATETIMEFORMAT = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// 이미지의 원래 사이즈가 보건 정책상 추가되는 갯수만큼 폴더가 생기지만
        /// Temp 폴더이므로 삭제 하면 그만이므로 하나만 지정
        /// 프로그램에서 사용할 임시이미지
        /// ex) thumbnail
        /// </summary>
        public const string THUMBNAILTEMPNAME = "temp_thumb.jpg";

        #region Config Item
        /// <summary>
        /// Item keys looked up inside a configuration file.
        /// </summary>
        public const string DELETEIMAGECONFIGNAME = "delete_image";
        public const string DELETECONFIGNAME = "PopupForDeleteMove";
        #endregion
    }
}
