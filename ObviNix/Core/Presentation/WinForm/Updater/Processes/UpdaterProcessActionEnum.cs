namespace ObviNix.Core.Presentation.WinForm.Updater.Processes
{
    /// <summary>
    /// 更新程式中处理动作的类型。
    /// </summary>
    public enum UpdaterProcessActionEnum
    {
        /// <summary>
        /// 下载应用程序更新。
        /// </summary>
        Downloading,
        /// <summary>
        /// 更新应用程序。
        /// </summary>
        Updating
    }
}
