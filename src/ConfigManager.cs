/*
 * Holds process-wide settings as static fields with localhost defaults, and finds the service
 * components deployed with the application. AllServices builds a ServiceRepository once. It scans
 * the base directory and its subfolders for .USVC files and wraps each in a
 * ComponentServiceDescription. Each description reads its XML file only when Services is first
 * read, listing each child of system.serviceModel/services by its name and contract attributes. It
 * loads the .dll of the same base name only when AssemblyComponentFile is first read. Every lazy
 * value is cached after it is first built, so files added or changed later are not seen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Net;
using System.Reflection;

namespace CALNERO.SharedUtilities
{
    /// <summary>
    /// All members are static, so a value set anywhere in the process is seen by every caller.
    /// </summary>
    public class ConfigManager
    {
        #region 成员变量
        private static string _RemotingURL = "http://localhost:9998";
        private static string _RemotingDuplexURL = "http://localhost:9997";
        private static bool isUseProxy = false;//是否使用代理
        private static string _LocalRemotingURL = "http://localhost:9999";//安全实例远程地址
        private static string _WEBID = "";//WEB客户端网站唯一标识
        private static string _ClientMacAddress = "";//客户端MAC地址
        /// <summary>
        /// 进程总数，为了启动进程是注册服务使用(避免指定的服务端口已被占用)
        /// </summary>
        public static string ProcessNum = "1";
        /// <summary>
        /// 进程类型：mainservice-->处理主服务;subservice-->处理特殊服务
        /// </summary>
        public static string ProcessType = "mainservice";
        /// <summary>
        /// 工作子进程数量
        /// </summary>
        public static int WorkProcessNum = 1;
        /// <summary>
        /// 服务是否并行处理
        /// </summary>
        public static bool IsSVParallel = false;
        #endregion
        #region 属性
        /// <summary>
        /// 是否为同一台机器
        /// </summary>
        /// <param name="RemoteingURL">RemotingURL</param>
        /// <returns></returns>
        public static bool IsLocal(string RemoteingURL)
        {
            string[] sPartS = RemoteingURL.Substring(RemoteingURL.IndexOf("://") + 3).Split(':');
            // Only the host part is compared; a port, when the URL has one, takes no part.
            string sIP = sPartS[0];

            //1.sIP为localhost
            if (sIP.Equals("localhost", StringComparison.CurrentCultureIgnoreCase))
                return true;
            //2.sIP的值等于当前主机名
            string sHostName = Dns.GetHostName();
            // The comparison ignores case, so "MYHOST" matches a host name of "myhost".
            if (sIP.Equals(sHostName, StringComparison.CurrentCultureIgnoreCase))
                return true;
            //3.sIP的值为当前主机的IP地址列表
            IPAddress[] aIPs = Dns.GetHostAddresses(sHostName);
            // Checks each address the host name resolves to, so a URL that names this machine by
            // one of its own IPs also counts as local.
            foreach (IPAddress aIP in aIPs)
            {
                if (!aIP.IsIPv6LinkLocal && sIP.Equals(aIP.ToString(), StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }
            // Reached when the host is not "localhost", not the machine name and not one of its
            // resolved addresses.
            return false;
        }
        
        /// <summary>
        /// 客户端Mac地址
        /// </summary>
        public static string ClientMacAddress
        {
            get
            {
                return ConfigManager._ClientMacAddress;
            }
            set
            {
                ConfigManager._ClientMacAddress = value;
            }
        }

        /// <summary>
        /// web客户端唯一标识
        /// </summary>
        public static string WEBID
        {
            get
            {
                return ConfigManager._WEBID;
            }
            set
            {
                ConfigManager._WEBID = value;
            }
        }
        /// <summary>
        /// 指示是否使用代理,传递客户端实际IP和Mac地址
        /// </summary>
        public static bool IsUseProxy
        {
            get
            {
                return isUseProxy;
            }
            set
            {
                isUseProxy = value;
            }
        }

        private static List<ComponentServiceDescription> _AllServices;

        /// <summary>
        /// 获取所有的组件
        /// </summary>
        public static List<ComponentServiceDescription> AllServices
        {
            get
            {
                // The first read builds the list from disk. Later reads return the same list
                // object, so a change made to it by one caller is seen by all.
                if (_AllServices == null)
                {
                    _AllServices = new ServiceRepository().ServiceComponents;
                }
                return _AllServices;
            }
        }
        /// <summary>
        /// 服务端地址
        /// </summary>
        public static string RemotingURL
        {
            get
            {
                return _RemotingURL;
            }
            set
            {
                _RemotingURL = value;
            }
        }
        /// <summary>
        /// 回调地址
        /// </summary>
        public static string RemotingDuplexURL
        {
            get
            {
                return _RemotingDuplexURL;
            }
            set
            {
                _RemotingDuplexURL = value;
            }
        }
        /// <summary>
        /// 安全实例地址
        /// </summary>
        public static string LocalRemotingURL
        {
            get { return _LocalRemotingURL; }
            set { _LocalRemotingURL = value; }
        }
        #endregion
    }
    /// <summary>
    /// 服务仓储
    /// 单一原则
    /// </summary>
    public class ServiceRepository
    {
        /// <summary>
        /// Stays null until ServiceComponents is first read.
        /// </summary>
        private List<ComponentServiceDescription> _ServiceComponents;
        /// <summary>
        /// 组件服务列表
        /// </summary>
        public List<ComponentServiceDescription> ServiceComponents
        {
            get
            {
                if (_ServiceComponents == null)
                {
                    // The empty list must be assigned before GetServiceComponents runs, because
                    // that method adds through this same property; with the field still null it
                    // would call itself again.
                    _ServiceComponents = new List<ComponentServiceDescription>();
                    GetServiceComponents();
                }
                return _ServiceComponents;
            }
        }
        private void GetServiceComponents()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Searches the application base directory and all its subfolders; when nothing
            // matches, the list stays empty rather than null.
            string[] fileNames = Directory.GetFiles(folder, "*.USVC", SearchOption.AllDirectories);
            foreach (string fileName in fileNames)
            {
                // Only the file name is stored here; nothing is read from the file until Services
                // or AssemblyComponentFile is accessed.
                ComponentServiceDescription component = new ComponentServiceDescription(fileName);
                ServiceComponents.Add(component);
            }
        }
    }

    /// <summary>
    /// 组件服务描述
    /// </summary>
    public class ComponentServiceDescription
    {
        private List<SvcDescription> services;
        private Assembly assComponentFile;
        private string strFileName ="";
        public ComponentServiceDescription(string filename)
        {
            this.strFileName = filename;
        }

        private void GetComponentServices()
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities that the file references are not
            // fetched.
            doc.XmlResolver = null;
            doc.Load(this.strFileName);
            // Expects a system.serviceModel child of the root and a services child under it. If
            // either is missing, SelectSingleNode returns null and the next step throws
            // NullReferenceException.
            XmlNode systemServiceModel = doc.DocumentElement.SelectSingleNode("system.serviceModel");
            XmlNode servicesNode = systemServiceModel.SelectSingleNode("services");
            // Only the element children of services are read; comments and text there are skipped.
            foreach (XmlElement element in servicesNode.SelectNodes("*"))
            {
                // GetAttribute returns an empty string, not null, when the attribute is absent.
                string name = element.GetAttribute("name");
                string contract = element.GetAttribute("contract");
                SvcDescription sds = new SvcDescription()
                {
                    Name = name,
                    contract = contract
                };
                // Adds to the field directly, so the Services getter must have created the list
                // first.
                this.services.Add(sds);
            }
        }

        #region properties
        /// <summary>
        /// 程序集对象
        /// </summary>
        public Assembly AssemblyComponentFile
        {
            get
            {
                if (assComponentFile == null)
                {
                    //dll文件名
                    string dllFileName = Path.ChangeExtension(this.strFileName, ".dll");
                    // Loaded on first access only; the Assembly is cached in the field, so later
                    // reads return it without loading again.
                    assComponentFile = Assembly.LoadFile(dllFileName);
                }
                return assComponentFile;
            }
        }
        /// <summary>
        /// 组件服务描述对应的文件名称
        /// </summary>
        public string SVCFileName
        {
            get { return strFileName; }
            // Changing the file name does not reset services or assComponentFile already built
            // from the old name.
            set { strFileName = value; }
        }

        /// <summary>
        /// 获取组件Service节点下面所有的服务
        /// </summary>
        public List<SvcDescription> Services
        {
            get
            {
                if (services == null)
                {
                    // Assigned before GetComponentServices runs, because that method appends to
                    // this field.
                    services = new List<SvcDescription>();
                    GetComponentServices();
                }
                return services;
            }
        }
        #endregion
    }

    /// <summary>
    /// Service说明
    /// </summary>
    public class SvcDescription
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 服务类型名称
        /// </summary>
        public string contract { get; set; }
    }
}
