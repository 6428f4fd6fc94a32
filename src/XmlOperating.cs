/*
 * Persists devices, groups, administrators and network devices as four XML files under
 * Properties.Settings.Default.FilePath, each with one root element named XML whose children are
 * the records. Every method opens its file with a fresh XmlDocument, edits the tree in memory and
 * saves the whole file back, so nothing is cached between calls. The matching Create method must
 * have written a file before any other method loads it and selects its XML root. The load methods
 * copy records into static collections on HostModel. The save, update and delete methods write
 * only the file, except addNullItem, which also appends to groupDic.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using RF.Model;

namespace RF
{
    /// <summary>
    /// The four paths are static fields set once per run by appending a file name straight onto
    /// FilePath, so FilePath needs its own trailing separator. Later changes to the setting do not
    /// reach these paths.
    /// </summary>
    class XmlOperating
    {
        //设备XML路径
        private static string path = Properties.Settings.Default.FilePath + "Slave.xml";
        //分组XML路径
        private static string gpath = Properties.Settings.Default.FilePath + "Group.xml";
        //管理员XML路径
        private static string upath = Properties.Settings.Default.FilePath + "User.xml";
        //网络设备XML路径
        private static string dpath = Properties.Settings.Default.FilePath + "NetDevice.xml";

        /// <summary>
        /// 创建XML
        /// </summary>
        public static void CreateXML()
        {
            // Builds a new document without loading the old one, so calling this on an existing
            // Slave.xml replaces every stored device with an empty root.
            XmlDocument xmldoc = new XmlDocument();

            XmlProcessingInstruction xmlinstruction = xmldoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"gb2312\"");
            xmldoc.AppendChild(xmlinstruction);

            XmlElement element = null;   // 添加根节点  
            // The root is named XML because every reader below locates records with
            // SelectSingleNode("XML").
            element = xmldoc.CreateElement("XML");
            xmldoc.AppendChild(element);  // 添加根节点  

            xmldoc.Save(XmlOperating.path);

        }

        /// <summary>
        /// 保存设备XML文件
        /// </summary>
        /// <param name="slave">设备</param>
        public static void saveDeviceInXML(Slave slave)
        {

            XmlDocument xmldoc = new XmlDocument();
            // XmlResolver is cleared before Load so that external resources referenced by the
            // file, such as a DTD, are not fetched; every loader below does the same.
            xmldoc.XmlResolver = null;
            xmldoc.Load(path);

            // If the file lacks an XML root, SelectSingleNode returns null and the AppendChild
            // below throws.
            XmlNode xmlnode = xmldoc.SelectSingleNode("XML");

            // Nothing here checks for an existing UUID, so saving the same Id twice leaves two
            // Slave elements.
            XmlElement xmlelem = xmldoc.CreateElement("Slave");
            xmlelem.SetAttribute("UUID", slave.Id);
            // Numbers are turned into text with the current culture, and the readers parse them
            // with the current culture as well. For example, Upper 12.5 is written as "12.5" where
            // the decimal separator is a dot.
            xmlelem.SetAttribute("Num", "" + slave.Num);
            // A null NickName is stored as an empty attribute and reads back as an empty string,
            // not null.
            xmlelem.SetAttribute("NickName", slave.NickName == null ? "" : slave.NickName);
            xmlelem.SetAttribute("Upper", "" + slave.Upper);
            xmlelem.SetAttribute("Lower", "" + slave.Lower);
            xmlelem.SetAttribute("Calib1", "" + slave.Calib1);
            xmlelem.SetAttribute("Calib2", "" + slave.Calib2);

            xmlnode.AppendChild(xmlelem);
            xmldoc.Save(path);

        }

        /// <summary>
        /// 验证是否存在该设备
        /// </summary>
        /// <param name="id">设备的ID</param>
        /// <returns></returns>
        public static Slave isExistDevice(string id)
        {
            // Stays null, and is returned as null, when no element carries the UUID.
            Slave slave = null;
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(path);

            XmlNodeList xmnList = xmldoc.SelectSingleNode("XML").ChildNodes;
            // The loop does not stop at a match, so when several elements share the UUID the
            // returned Slave is built from the last one.
            foreach (XmlNode xn in xmnList)
            {
                // The cast assumes every child of the root is an element; a comment or text node
                // there throws InvalidCastException.
                XmlElement xmlelem = (XmlElement)xn;
                if (xmlelem.GetAttribute("UUID") == id)
                {
                    slave = new Slave();
                    slave.Id = xmlelem.GetAttribute("UUID");
                    slave.Num = int.Parse(xmlelem.GetAttribute("Num"));
                    slave.NickName = xmlelem.GetAttribute("NickName");
                    slave.Upper = Convert.ToDouble(xmlelem.GetAttribute("Upper"));
                    slave.Lower = Convert.ToDouble(xmlelem.GetAttribute("Lower"));
                    slave.Calib1 = int.Parse(xmlelem.GetAttribute("Calib1"));
                    slave.Calib2 = int.Parse(xmlelem.GetAttribute("Calib2"));
                }
            }

            return slave;
        }

        /// <summary>
        /// 根据ID修改设备信息
        /// </summary>
        /// <param name="slave">设备</param>
        /// <returns></returns>
        public static bool updateDevice(Slave slave)
        {
            // Any failure, whether a missing file, a missing root or invalid XML, is caught and
            // reported as false. True only means the file was saved, even when no element matched
            // slave.Id and nothing changed.
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(path);
                XmlNodeList xmnList = xmldoc.SelectSingleNode("XML").ChildNodes;
                foreach (XmlNode xn in xmnList)
                {
                    XmlElement xmlelem = (XmlElement)xn;
                    if (xmlelem.GetAttribute("UUID") == slave.Id)
                    {
                        // UUID is rewritten with the value it just matched, so only the other six
                        // attributes actually take new values.
                        xmlelem.SetAttribute("UUID", slave.Id);
                        xmlelem.SetAttribute("Num", "" + slave.Num);
                        xmlelem.SetAttribute("NickName", slave.NickName == null ? "" : slave.NickName);
                        xmlelem.SetAttribute("Upper", "" + slave.Upper);
                        xmlelem.SetAttribute("Lower", "" + slave.Lower);
                        xmlelem.SetAttribute("Calib1", "" + slave.Calib1);
                        xmlelem.SetAttribute("Calib2", "" + slave.Calib2);

                        // Only the first element with this UUID is updated.
                        break;
                    }
                }
                xmldoc.Save(path);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 加载设备XML文件
        /// </summary>
        public static void loadDevice()
        {

            // Adds every stored device to HostModel.histotyList, keyed by UUID, without clearing
            // it first. Repeated calls keep earlier entries and skip UUIDs already present, even
            // if the file now holds newer values for them.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(path);
            XmlNodeList xmnList = xmldoc.SelectSingleNode("XML").ChildNodes;
            foreach (XmlNode xn in xmnList)
            {
                XmlElement xmlelem = (XmlElement)xn;
                Slave slave = new Slave();
                slave.Id = xmlelem.GetAttribute("UUID");
                // A parse failure throws out of the loop, and the devices read before it stay in
                // histotyList.
                slave.Num = int.Parse(xmlelem.GetAttribute("Num"));
                slave.NickName = xmlelem.GetAttribute("NickName");
                slave.Upper = Convert.ToDouble(xmlelem.GetAttribute("Upper"));
                slave.Lower = Convert.ToDouble(xmlelem.GetAttribute("Lower"));
                slave.Calib1 = int.Parse(xmlelem.GetAttribute("Calib1"));
                slave.Calib2 = int.Parse(xmlelem.GetAttribute("Calib2"));

                if (!HostModel.histotyList.ContainsKey(slave.Id))
                {
                    HostModel.histotyList.Add(slave.Id, slave);
                }
            }

        }

        /// <summary>
        /// 创建组信息的XML
        /// </summary>
        public static void CreateGroupXML()
        {
            // Same as CreateXML but for Group.xml: it overwrites any groups already stored there.
            XmlDocument xmldoc = new XmlDocument();

            XmlProcessingInstruction xmlinstruction = xmldoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"gb2312\"");
            xmldoc.AppendChild(xmlinstruction);

            XmlElement element = null;   // 添加根节点  
            element = xmldoc.CreateElement("XML");
            xmldoc.AppendChild(element);  // 添加根节点  

            xmldoc.Save(gpath);
        }

        /// <summary>
        /// 保存组信息XML文件
        /// </summary>
        /// <param name="name">组名</param>
        public static void saveGroupInXML(string name)
        {

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(gpath);

            XmlNode xmlnode = xmldoc.SelectSingleNode("XML");

            // Each group is a Group element with a Name attribute, and its Item children hold the
            // slots. A new group starts empty, and nothing checks whether the name is already
            // taken.
            XmlElement xmlelem = xmldoc.CreateElement("Group");
            xmlelem.SetAttribute("Name", name);

            xmlnode.AppendChild(xmlelem);
            xmldoc.Save(gpath);
        }

        /// <summary>
        /// 修改组名
        /// </summary>
        /// <param name="oldname">原组名</param>
        /// <param name="newname">新组名</param>
        public static void updateGroup(string oldname, string newname)
        {
            // Renames only the first Group whose Name equals oldname exactly, using ordinal,
            // case-sensitive comparison. With no match the file is saved unchanged, and
            // HostModel.groupDic keeps the old key either way.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(gpath);

            XmlNode xmlnode = xmldoc.SelectSingleNode("XML");
            XmlNodeList xmnList = xmlnode.ChildNodes;
            foreach (XmlNode xn in xmnList)
            {
                XmlElement xmlelem = (XmlElement)xn;
                string name = xmlelem.GetAttribute("Name");
                if (name.Equals(oldname))
                {
                    xmlelem.SetAttribute("Name", newname);
                    break;
                }
            }
            xmldoc.Save(gpath);
        }

        /// <summary>
        /// 删除组信息
        /// </summary>
        /// <param name="nname">组名</param>
        public static void deleteGroup(string nname)
        {
            // Removes the first Group named nname together with all its Item children.
            // HostModel.groupDic is not touched.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(gpath);

            XmlNode xmlnode = xmldoc.SelectSingleNode("XML");
            XmlNodeList xmnList = xmlnode.ChildNodes;
            foreach (XmlNode xn in xmnList)
            {
                XmlElement xmlelem = (XmlElement)xn;
                string name = xmlelem.GetAttribute("Name");
                if (name.Equals(nname))
                {
                    // The loop ends right after the removal, so only the first matching group goes
                    // and enumeration does not continue over the changed child list.
                    xmlnode.RemoveChild(xn);
                    break;
                }
            }
            xmldoc.Save(gpath);
        }

        /// <summary>
        /// 加载组XML文件
        /// </summary>
        public static void loadGroup()
        {
            // Turns each group into a list of dictionaries with keys UUID, TAG and NUM, one per
            // Item in file order, and adds that list to HostModel.groupDic under the group name.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(gpath);

            XmlNode xmlnode = xmldoc.SelectSingleNode("XML");
            XmlNodeList xmnList = xmlnode.ChildNodes;
            foreach (XmlNode xn in xmnList)
            {
                XmlElement xmlelem = (XmlElement)xn;
                string name = xmlelem.GetAttribute("Name");
                // An Item without TAG or NUM attributes, such as one written by addItem, gets
                // empty strings for those keys.
                XmlNodeList tagList = xn.ChildNodes;
                List<Dictionary<string, string>> uuidList = new List<Dictionary<string, string>>();
                foreach (XmlNode xxn in tagList)
                {
                    XmlElement subxmlelem = (XmlElement)xxn;
                    Dictionary<string, string> map = new Dictionary<string, string>();
                    string uuid = subxmlelem.GetAttribute("UUID");
                    string TAG = subxmlelem.GetAttribute("TAG");
                    string num = subxmlelem.GetAttribute("NUM");
                    map.Add("UUID", uuid);
                    map.Add("TAG", TAG);
                    map.Add("NUM", num);
                    uuidList.Add(map);
                }
                // Dictionary.Add throws ArgumentException when the name is already a key. groupDic
                // must therefore not hold any of these names beforehand, and the file must not
                // repeat a name.
                HostModel.groupDic.Add(name, uuidList);
            }
            // The document just loaded is written back to gpath with its content unchanged.
            xmldoc.Save(gpath);
        }

        /// <summary>
        /// XML增加空源
        /// </summary>
        /// <param name="groupName">组名</param>
        /// <param name="total">数量</param>
        public static void addNullItem(string groupName, int total)
        {
            // Appends total × (formNum + 1) empty Items to the named group, both in the file and
            // in HostModel.groupDic[groupName]. That entry must already exist, for instance from
            // loadGroup, or the indexer throws KeyNotFoundException on the first item.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(gpath);

            XmlNode xmlnode = xmldoc.SelectSingleNode("XML");
            XmlNodeList xmnList = xmlnode.ChildNodes;

            // frameNum sets how many Items each index gets and whether NUM carries a "-j" suffix.
            int frameNum = Properties.Settings.Default.formNum + 1;
            foreach (XmlNode xn in xmnList)
            {
                XmlElement xmlelem = (XmlElement)xn;
                string name = xmlelem.GetAttribute("Name");

                if (name.Equals(groupName))
                {

                    // A total of zero adds nothing but still saves. A group name missing from the
                    // file leaves both the file and groupDic unchanged.
                    for (int i = 0; i < total; i++)
                    {
                        for (int j = 1; j <= frameNum; j++)
                        {
                            Dictionary<string, string> map = new Dictionary<string, string>();
                            XmlElement subxmlelem = xmldoc.CreateElement("Item");
                            subxmlelem.SetAttribute("UUID", "");
                            map.Add("UUID", "");

                            // Indices below total / 2 (integer division) are numbered as side A
                            // from 1, and the rest as side B from 1. Example: total = 5 and
                            // frameNum = 2 give A 1-1, 1-2, 2-1, 2-2 and B 1-1 through 3-2, ten
                            // items in all. With frameNum = 1 there is no suffix, giving A 1, 2
                            // and B 1, 2, 3.
                            if (i < total / 2)
                            {
                                subxmlelem.SetAttribute("TAG", "A");
                                subxmlelem.SetAttribute("NUM", (i + 1) + (frameNum == 1 ? "" : "-" + j));
                                map.Add("TAG", "A");
                                map.Add("NUM", (i + 1) + (frameNum == 1 ? "" : "-" + j));
                            }
                            else
                            {
                                subxmlelem.SetAttribute("TAG", "B");
                                subxmlelem.SetAttribute("NUM", (i - total / 2 + 1) + (frameNum == 1 ? "" : "-" + j));
                                map.Add("TAG", "B");
                                map.Add("NUM", (i - total / 2 + 1) + (frameNum == 1 ? "" : "-" + j));
                            }
                            // The groupDic entry and the file element get identical TAG and NUM
                            // text, the pair that updateItem and deleteItem match on.
                            HostModel.groupDic[groupName].Add(map);
                            xmlelem.AppendChild(subxmlelem);

                        }

                    }
                    // Only the first group with this name receives items.
                    break;

                }
            }
            xmldoc.Save(gpath);
        }

        /// <summary>
        /// addItem
        /// </summary>
        /// <param name="groupName">组名</param>
        /// <param name="itemName">Item的UUID</param>
        public static void addItem(string groupName,string itemName)
        {
            // Appends an Item carrying only a UUID to the first group with this name. No TAG or
            // NUM is set and groupDic is not touched. Because GetAttribute returns an empty string
            // for a missing attribute, updateItem and deleteItem match such an item only when
            // given an empty tag and num.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(gpath);

            XmlNode xmlnode = xmldoc.SelectSingleNode("XML");
            XmlNodeList xmnList = xmlnode.ChildNodes;
            foreach (XmlNode xn in xmnList)
            {
                XmlElement xmlelem = (XmlElement)xn;
                string name = xmlelem.GetAttribute("Name");

                if (name.Equals(groupName))
                {

                    XmlElement subxmlelem = xmldoc.CreateElement("Item");
                    subxmlelem.SetAttribute("UUID", itemName);
                    xn.AppendChild(subxmlelem);
                    break;

                }
            }
            xmldoc.Save(gpath);
        }

        /// <summary>
        /// 修改某个Item的UUID
        /// </summary>
        /// <param name="groupName">组名</param>
        /// <param name="tag">A/B</param>
        /// <param name="num">编号</param>
        /// <param name="newName">新的UUID</param>
        public static void updateItem(string groupName, string tag,string num, string newName)
        {
            // Sets the UUID of the first Item in the named group whose TAG and NUM both equal the
            // arguments. num is the full text addNullItem built, such as "2-1" when frameNum is
            // above 1. No match saves the file unchanged, and groupDic is not updated.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(gpath);

            XmlNode xmlnode = xmldoc.SelectSingleNode("XML");
            XmlNodeList xmnList = xmlnode.ChildNodes;
            foreach (XmlNode xn in xmnList)
            {
                XmlElement xmlelem = (XmlElement)xn;
                string name = xmlelem.GetAttribute("Name");

                if (name.Equals(groupName))
                {
                    XmlNodeList tagList = xn.ChildNodes;
                    foreach (XmlNode xxn in tagList)
                    {
                        XmlElement stagxmlelem = (XmlElement)xxn;
                        string ttag = stagxmlelem.GetAttribute("TAG");
                        string nnum = stagxmlelem.GetAttribute("NUM");
                        if (ttag.Equals(tag)&&nnum.Equals(num))
                        {
                            stagxmlelem.SetAttribute("UUID", newName);
                            break;
                        }

                    }
                    // This ends the search after the first group with the name, whether or not an
                    // item inside it matched.
                    break;

                }
            }

            xmldoc.Save(gpath);
        }

        /// <summary>
        /// deleteItem
        /// </summary>
        /// <param name="groupName">组名</param>
        /// <param name="tag">A/B</param>
        /// <param name="num">编号</param>
        public static void deleteItem(string groupName, string tag, string num)
        {
            // Removes the first Item in the named group whose TAG and NUM match. groupDic keeps
            // its entry for the item.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(gpath);

            XmlNode xmlnode = xmldoc.SelectSingleNode("XML");
            XmlNodeList xmnList = xmlnode.ChildNodes;
            foreach (XmlNode xn in xmnList)
            {
                XmlElement xmlelem = (XmlElement)xn;
                string name = xmlelem.GetAttribute("Name");

                if (name.Equals(groupName))
                {
                    XmlNodeList tagList = xn.ChildNodes;
                    foreach (XmlNode xxn in tagList)
                    {
                        XmlElement stagxmlelem = (XmlElement)xxn;
                        string ttag = stagxmlelem.GetAttribute("TAG");
                        string nnum = stagxmlelem.GetAttribute("NUM");
                        if(ttag.Equals(tag)&&nnum.Equals(num))
                        {
                            // The inner break stops enumerating the item list right after it has
                            // changed.
                            xn.RemoveChild(xxn);
                            break;
                        }

                    }
                    break;

                }
            }
            //删除一个Item，再保存XML，保存XML前必须先load
            xmldoc.Save(gpath);
        }

        /// <summary>
        /// 创建管理员XML
        /// </summary>
        public static void CreateUserXML()
        {
            // Same as CreateXML but for User.xml: it overwrites every stored administrator.
            XmlDocument xmldoc = new XmlDocument();

            XmlProcessingInstruction xmlinstruction = xmldoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"gb2312\"");
            xmldoc.AppendChild(xmlinstruction);

            XmlElement element = null;   // 添加根节点  
            element = xmldoc.CreateElement("XML");
            xmldoc.AppendChild(element);  // 添加根节点  

            xmldoc.Save(upath);
        }

        /// <summary>
        /// 加载管理员XML文件
        /// </summary>
        public static void loadUser()
        {

            // Unlike loadDevice and loadGroup, this clears HostModel.dicUser first, so afterwards
            // dicUser holds exactly the users in the file, keyed by decrypted UserID.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(upath);
            XmlNodeList xmnList = xmldoc.SelectSingleNode("XML").ChildNodes;
            HostModel.dicUser.Clear();
            foreach (XmlNode xn in xmnList)
            {
                XmlElement xmlelem = (XmlElement)xn;
                User user = new User();
                // Each attribute is stored as the output of DESEncrypt.Encrypt and turned back
                // here with DESEncrypt.Decrypt, and UserAdminForm shows the decrypted values.
                user.UserName = DESEncrypt.Decrypt(xmlelem.GetAttribute("UserName"));
                user.UserID = DESEncrypt.Decrypt(xmlelem.GetAttribute("UserID"));
                user.PassWord = DESEncrypt.Decrypt(xmlelem.GetAttribute("PassWord"));

                // Two elements with the same decrypted UserID make Dictionary.Add throw
                // ArgumentException, leaving dicUser with only the users read before the repeat.
                HostModel.dicUser.Add(user.UserID, user);
            }
        }

        /// <summary>
        /// 保存管理员XML文件
        /// </summary>
        /// <param name="user">管理员</param>
        public static void saveUserInXML(User user)
        {

            // Appends a User element holding the encrypted name, ID and password. There is no
            // check for an existing ID, and dicUser changes only when loadUser next runs.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(upath);

            XmlNode xmlnode = xmldoc.SelectSingleNode("XML");

            XmlElement xmlelem = xmldoc.CreateElement("User");
            xmlelem.SetAttribute("UserName", DESEncrypt.Encrypt(user.UserName));
            xmlelem.SetAttribute("UserID", DESEncrypt.Encrypt(user.UserID));
            xmlelem.SetAttribute("PassWord", DESEncrypt.Encrypt(user.PassWord));
            xmlnode.AppendChild(xmlelem);
            xmldoc.Save(upath);
        }

        /// <summary>
        /// 根据ID修改管理员密码
        /// </summary>
        /// <param name="user">管理员</param>
        /// <returns></returns>
        public static bool updateUser(User user)
        {
            // Any load or save failure returns false. True is returned even when no stored ID
            // matched and nothing changed.
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(upath);
                XmlNodeList xmnList = xmldoc.SelectSingleNode("XML").ChildNodes;
                foreach(XmlNode xn in xmnList)
                {
                    XmlElement xmlelem = (XmlElement)xn;
                    // Each stored ID is compared against a fresh encryption of user.UserID instead
                    // of being decrypted, so a match needs Encrypt to give the same text for the
                    // same ID. Only the password attribute is rewritten.
                    if(xmlelem.GetAttribute("UserID")==DESEncrypt.Encrypt( user.UserID))
                    {
                        xmlelem.SetAttribute("PassWord", DESEncrypt.Encrypt(user.PassWord));

                        break;
                    }
                }
                xmldoc.Save(upath);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 删除管理员信息
        /// </summary>
        /// <param name="uid">管理员ID</param>
        public static void deleteUser(string uid)
        {
            // Removes the first User whose stored UserID equals the encryption of uid, matched the
            // same way as updateUser. UserAdminForm follows this with loadUser and showUser so the
            // grid drops the row.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(upath);

            XmlNode xmlnode = xmldoc.SelectSingleNode("XML");
            XmlNodeList xmnList = xmlnode.ChildNodes;
            foreach (XmlNode xn in xmnList)
            {
                XmlElement xmlelem = (XmlElement)xn;
                string userid = xmlelem.GetAttribute("UserID");
                if (userid.Equals(DESEncrypt.Encrypt(uid)))
                {
                    xmlnode.RemoveChild(xn);
                    break;
                }
            }
            xmldoc.Save(upath);
        }

        /// <summary>
        /// 创建网络XML
        /// </summary>
        public static void CreateNetXML()
        {
            // Same as CreateXML but for NetDevice.xml: it overwrites every stored address.
            XmlDocument xmldoc = new XmlDocument();

            XmlProcessingInstruction xmlinstruction = xmldoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"gb2312\"");
            xmldoc.AppendChild(xmlinstruction);

            XmlElement element = null;   // 添加根节点  
            element = xmldoc.CreateElement("XML");
            xmldoc.AppendChild(element);  // 添加根节点  

            xmldoc.Save(XmlOperating.dpath);

        }

        /// <summary>
        /// 保存网络设备XML文件
        /// </summary>
        /// <param name="ip">网络设备的IP</param>
        public static void saveNetDeviceInXML(string ip)
        {

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(dpath);

            XmlNode xmlnode = xmldoc.SelectSingleNode("XML");

            // Each network device is a Device element with only an IP attribute. No duplicate
            // check happens here; isExistNetDevice answers that separately.
            XmlElement xmlelem = xmldoc.CreateElement("Device");
            xmlelem.SetAttribute("IP", ip);            

            xmlnode.AppendChild(xmlelem);
            xmldoc.Save(dpath);

        }

        /// <summary>
        /// 验证是否存在该设备
        /// </summary>
        /// <param name="ip">网络设备的IP</param>
        /// <returns></returns>
        public static bool isExistNetDevice(string ip)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(dpath);

            XmlNodeList xmnList = xmldoc.SelectSingleNode("XML").ChildNodes;
            foreach (XmlNode xn in xmnList)
            {
                XmlElement xmlelem = (XmlElement)xn;
                // The comparison is exact string equality, so the same address written
                // differently, for example with extra spaces, counts as another device.
                if (xmlelem.GetAttribute("IP") == ip)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 加载网络设备IP列表
        /// </summary>
        public static List<string>selectNetDevice()
        {
            // Returns the IPs in file order, duplicates included; an empty root yields an empty
            // list.
            List<string> ipList = new List<string>();
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(dpath);
            XmlNodeList xmnList = xmldoc.SelectSingleNode("XML").ChildNodes;
            foreach (XmlNode xn in xmnList)
            {
                XmlElement xmlelem = (XmlElement)xn;
                ipList.Add(xmlelem.GetAttribute("IP"));
            }
            return ipList;
        }
    }
}
