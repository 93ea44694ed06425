namespace AutoUpdateConfig
{
    /// <summary>
    /// 上传一包文件的方法(委托)：FrmConfig 以服务端的 UploadFile 实现，FrmUploadStatus 每包调用一次
    /// </summary>
    /// <param name="uploadModel">本包的上传模型</param>
    public delegate void UploadFileHandle(WebReference.UploadFileModel uploadModel);
}
