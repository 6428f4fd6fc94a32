/*
 * Plain data holders: User carries an administrator's name, ID and password as XmlOperating reads
 * and writes them, and Host carries three text fields with no behaviour of its own.
 */
namespace RF
{
    class User
    {
        private string username;
        public string UserName 
        { 
            get { return username; }
            set { username = value; }
        }
        /// <summary>
        /// UserID is the key that XmlOperating.loadUser uses for HostModel.dicUser.
        /// </summary>
        private string userid;
        public string UserID
        {
            get{return userid;}
            set{userid = value;}
        }
        private string password;
        public string PassWord 
        { 
            get { return password; }
            set { password = value; }
        }
    }

    class Host
    {
        private string num;
        public string Num { get { return num; } set { num = value; } }

        private string channel;
        public string Channel { get { return channel; } set { channel = value; } }

        private string name;
        public string Name { get { return name; } set { name = value; } }
    }
}
