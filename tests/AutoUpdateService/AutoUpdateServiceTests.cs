/*
 * Exercises the two SOAP services of the update site end to end. SiteFixture finds the solution
 * root, reads UpdatePath from the service's Web.config, starts the site once per test class with a
 * shell script and stops it on dispose. SoapClient builds each request envelope by hand with
 * XmlSerializer, posts it with WebClient and turns SOAP faults into exceptions carrying the fault
 * text. The tests upload files in packs through ConfigServer, check the written bytes, timestamps,
 * versions and ids, read parts back through UpdateServer, and delete what they created.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using AutoUpdateService.ClientModel;
using AutoUpdateService.Model;
using AutoUpdateService.ServerConfigModel;
using Xunit;

namespace Tests.AutoUpdateService
{
    /// <summary>
    /// 用 tools/start-autoupdateservice.sh 启动站点（nginx + fastcgi-mono-server4），测试结束后停止
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public static readonly string Root = FindRoot();
        /// <summary>
        /// Web.config 的 UpdatePath
        /// </summary>
        public readonly string UpdatePath = XDocument.Load(Path.Combine(Root, "007_AutoUpdateService", "Web.config"))
            .Descendants("add").First(a => (string)a.Attribute("key") == "UpdatePath").Attribute("value").Value;

        public SiteFixture() { Run("start"); }
        public void Dispose() { Run("stop"); }

        private static void Run(string what)
        {
            var psi = new ProcessStartInfo("bash", $"tools/{what}-autoupdateservice.sh")
            { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                // A failing start or stop script throws with its combined output, so the fixture
                // fails rather than the tests running against no site.
                if (p.ExitCode != 0) throw new Exception($"{what}-autoupdateservice.sh: {output}");
            }
        }

        private static string FindRoot()
        {
            // Walks up from the test output folder to the folder holding
            // EnterpriseApplications.sln. The scripts and the service's Web.config are found
            // relative to it.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "EnterpriseApplications.sln"))) dir = dir.Parent;
            return dir.FullName;
        }
    }

    /// <summary>
    /// 两个服务的 SOAP 1.1 客户端：与发布工具由 wsdl 生成的代理发出同样的信封。
    /// （不用 SoapHttpClientProtocol：Mono 上它会让本进程的 ConfigurationManager 改读 Web 配置，别的测试便读不到 App.config）
    /// </summary>
    public class SoapClient
    {
        const string Ns = "http://tempuri.org/";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly string _Url;
        public SoapClient(string asmx) { _Url = "http://127.0.0.1/AutoUpdateService/" + asmx; }

        /// <summary>
        /// The root attribute names the element after the parameter, or after the result, and puts
        /// it in the tempuri namespace, which is how each argument appears inside the method
        /// element.
        /// </summary>
        static XmlSerializer Serializer(Type type, string name) => new XmlSerializer(type, null, new Type[0], new XmlRootAttribute(name) { Namespace = Ns }, Ns);

        /// <summary>
        /// 调用 method，返回 {method}Result；服务端的错误以其 faultstring 抛出
        /// </summary>
        public T Call<T>(string method, params (string Name, object Value)[] args)
        {
            // Each argument's runtime type picks its serializer, so a Value must not be null. The
            // serialized text is parsed back into an element and appended under the method
            // element.
            var body = new XElement(XName.Get(method, Ns));
            foreach (var a in args)
            {
                var sb = new StringBuilder();
                using (var w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
                    Serializer(a.Value.GetType(), a.Name).Serialize(w, a.Value);
                body.Add(XElement.Parse(sb.ToString()));
            }
            using (var wc = new WebClient())
            {
                wc.Headers["Content-Type"] = "text/xml; charset=utf-8";
                wc.Headers["SOAPAction"] = $"\"{Ns}{method}\"";
                string response;
                // A SOAP fault comes back as an error status with a body, so it surfaces as a
                // WebException with Response set. One without a response, such as a refused
                // connection, propagates unchanged.
                try { response = wc.UploadString(_Url, new XElement(Soap + "Envelope", new XElement(Soap + "Body", body)).ToString()); }
                catch (WebException e) when (e.Response != null)
                {
                    throw new Exception(XDocument.Load(e.Response.GetResponseStream()).Descendants("faultstring").First().Value);
                }
                // A response with no {method}Result element yields default(T), which is null for
                // an array result; Record replaces that null with an empty array.
                XElement result = XDocument.Parse(response).Descendants(XName.Get(method + "Result", Ns)).FirstOrDefault();
                return result == null ? default(T) : (T)Serializer(typeof(T), method + "Result").Deserialize(new StringReader(result.ToString()));
            }
        }
    }

    public class AutoUpdateServiceTests : IClassFixture<SiteFixture>
    {
        private readonly SiteFixture _Site;
        private readonly SoapClient _Config = new SoapClient("ConfigServer.asmx");
        private readonly SoapClient _Update = new SoapClient("UpdateServer.asmx");
        private readonly string _Name = "t" + Guid.NewGuid().ToString("N") + ".bin";

        public AutoUpdateServiceTests(SiteFixture site) { _Site = site; }

        /// <summary>
        /// 按发布工具的方式分包上传：每包 packSize 字节，最后一包 IsFinish；两包之间停 pauseMs 毫秒
        /// </summary>
        private void Upload(string relativePath, byte[] data, int packSize, int pauseMs = 0)
        {
            // MaxPackIndex is (length - 1) / packSize. For 2500 bytes in 1000-byte packs that is
            // 2, so packs 0, 1 and 2 start at 0, 1000 and 2000 and the last holds 500 bytes. For
            // 3000 bytes in 1024-byte packs it is also 2, and the last pack holds 952 bytes.
            var model = new UploadFileModel
            {
                RelativePath = relativePath, FileName = _Name, FileStreamLength = data.Length,
                FileLastTime = new DateTime(2020, 5, 6, 7, 8, 9), MaxPackIndex = (data.Length - 1) / packSize
            };
            for (int i = 0; i <= model.MaxPackIndex; i++)
            {
                // The pause falls only between packs, never before the first.
                if (i > 0) Thread.Sleep(pauseMs);
                model.CurrentPackIndex = i;
                model.StartPosition = i * packSize;
                model.IsFinish = i == model.MaxPackIndex;
                model.FileStream = data.Skip(i * packSize).Take(packSize).ToArray();
                Assert.True(_Config.Call<bool>("UploadFile", ("model", model)));
            }
        }

        private static byte[] Bytes(int length, int seed)
        {
            var data = new byte[length];
            new Random(seed).NextBytes(data);
            return data;
        }

        private TFileInfo Record() => (_Config.Call<TFileInfo[]>("GetFileInfo") ?? new TFileInfo[0]).SingleOrDefault(f => f.FileName == _Name);

        [Fact]
        public void UploadFile_InPacks_WritesFileAndRaisesVersion_DeleteFileRemovesBoth()
        {
            byte[] data = Bytes(2500, 1);
            // The file lands under UpdatePath/sub with the given bytes, and its last write time is
            // set to the FileLastTime that was sent.
            Upload("sub", data, 1000);
            string file = Path.Combine(_Site.UpdatePath, "sub", _Name);
            Assert.Equal(data, File.ReadAllBytes(file));
            Assert.Equal(new DateTime(2020, 5, 6, 7, 8, 9), File.GetLastWriteTime(file));
            TFileInfo rec = Record();
            Assert.Equal(1, rec.FileVersion);
            Assert.Equal(2500, rec.FileLength);

            // Uploading 1200 bytes to the same path and name, in packs of 1000 and 200, replaces
            // the whole file, raises the version to 2 and keeps the same record id.
            byte[] data2 = Bytes(1200, 2);
            Upload("sub", data2, 1000);
            Assert.Equal(data2, File.ReadAllBytes(file));
            Assert.Equal(2, Record().FileVersion);
            Assert.Equal(1200, Record().FileLength);
            Assert.Equal(rec.Id, Record().Id);

            Assert.True(_Config.Call<bool>("DeleteFile", ("ids", new[] { (int)rec.Id })));
            Assert.False(File.Exists(file));
            Assert.Null(Record());
        }

        [Fact]
        public void UploadFile_PauseOver20SecondsBetweenPacks_KeepsEarlierPacks()
        {
            // 停顿超过 20 秒，下一包到来时先清理释放了这个文件的流：下一包续写，不清空第一包
            byte[] data = Bytes(2000, 5);
            Upload("sub", data, 1000, 21000);
            try { Assert.Equal(data, File.ReadAllBytes(Path.Combine(_Site.UpdatePath, "sub", _Name))); }
            finally { _Config.Call<bool>("DeleteFile", ("ids", new[] { (int)Record().Id })); }
        }

        [Fact]
        public void UploadFile_PathClimbingOutOfUpdatePath_IsRefused()
        {
            // The refusal arrives as a SOAP fault, so Call throws with its text. Nothing may be
            // written two levels above UpdatePath, and no record may be left.
            Assert.Contains("文件路径不在更新目录内", Assert.ThrowsAny<Exception>(() => Upload(@"..\..", Bytes(10, 3), 1000)).Message);
            Assert.False(File.Exists(Path.Combine(_Site.UpdatePath, "..", "..", _Name)));
            Assert.Null(Record());
        }

        [Fact]
        public void UpdateServer_ListsFileAndReturnsAskedParts()
        {
            byte[] data = Bytes(3000, 4);
            // An empty relative path puts the file directly in UpdatePath.
            Upload("", data, 1024);
            long id = Record().Id;
            try
            {
                FileInfoModel info = _Update.Call<FileInfoModel[]>("GetFileList").Single(f => f.FileName == _Name);
                Assert.Equal(id, info.FileId);
                Assert.Equal(1, info.FileVersion);
                Assert.Equal(3000, info.FileLength);

                Assert.Equal(data.Skip(1000).Take(500), _Update.Call<byte[]>("GetFile", ("rfm", new RequestFileModel { FileId = id, StartPosition = 1000, ReadFileLength = 500 })));
                // Asking for 1000 bytes from position 2800 of a 3000-byte file returns only the
                // 200 that remain.
                Assert.Equal(data.Skip(2800), _Update.Call<byte[]>("GetFile", ("rfm", new RequestFileModel { FileId = id, StartPosition = 2800, ReadFileLength = 1000 })));
            }
            finally { _Config.Call<bool>("DeleteFile", ("ids", new[] { (int)id })); }
        }
    }
}
