using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using SelriRex;

namespace Protocol
{
    /**
     * VIP客户端配置文件
     */
    public sealed class t_conf_vip : RushPacket
    {
        // VIP等级
        private int vip_level = -1;
        /// <summary>
        /// vip_desc is the second field on the wire, a length-prefixed UTF-8 string that comes
        /// right after vip_level.
        /// </summary>
        private string vip_desc = string.Empty;
        // 达到此VIP等级所需银
        private int cond_silver_num = -1;
        // 战斗路标购买次数（增加）
        private int fighting_lucci_add_count = -1;
        // 发邮件idx（达到响应vip等级是由系统发送vip特权邮件）
        private int mail_idx = -1;
        // 赠送礼包idx
        private int package_idx = -1;
        // pve剩余次数增加次数
        private int pve_sweep_count_add_count = -1;
        /// <summary>
        /// icon_1 and icon_2 are the last two fields, and both are length-prefixed UTF-8 strings.
        /// </summary>
        private string icon_1 = string.Empty;
        // 图标资源（留做以后逐级会有图标，所以分两个字段）
        private string icon_2 = string.Empty;

        ///<summary>
        ///Default constructor
        ///</summary>
        public t_conf_vip()
        {
        }

        /** Copy from another object */
        public t_conf_vip Copy( t_conf_vip from )
        {
            // A null source or self-copy leaves the fields untouched.
            if ( this != from && from != null )
            {
                vip_level = from . vip_level;
                vip_desc = from . vip_desc;
                cond_silver_num = from . cond_silver_num;
                fighting_lucci_add_count = from . fighting_lucci_add_count;
                mail_idx = from . mail_idx;
                package_idx = from . package_idx;
                pve_sweep_count_add_count = from . pve_sweep_count_add_count;
                icon_1 = from . icon_1;
                icon_2 = from . icon_2;
            }

            return this;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "2" )]
        public int GetCond_silver_num()
        {
            return cond_silver_num;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "3" )]
        public int GetFighting_lucci_add_count()
        {
            return fighting_lucci_add_count;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "string", "7" )]
        public string GetIcon_1()
        {
            return icon_1;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "string", "8" )]
        public string GetIcon_2()
        {
            return icon_2;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "4" )]
        public int GetMail_idx()
        {
            return mail_idx;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "5" )]
        public int GetPackage_idx()
        {
            return package_idx;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "6" )]
        public int GetPve_sweep_count_add_count()
        {
            return pve_sweep_count_add_count;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "string", "1" )]
        public string GetVip_desc()
        {
            return vip_desc;
        }

        /** (Auto-generated method) Returns value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "0" )]
        public int GetVip_level()
        {
            return vip_level;
        }

        /// <summary>
        /// The wire order is int32, string, five int32s, string, string. Each string is an int32
        /// byte count followed by UTF-8 bytes.
        /// </summary>
        public override RushPacket Read(System.IO.BinaryReader from_)
        {
            vip_level = from_ . ReadInt32();
            vip_desc = System.Text . Encoding . UTF8 . GetString( from_ . ReadBytes( from_ . ReadInt32() ) );
            cond_silver_num = from_ . ReadInt32();
            fighting_lucci_add_count = from_ . ReadInt32();
            mail_idx = from_ . ReadInt32();
            package_idx = from_ . ReadInt32();
            pve_sweep_count_add_count = from_ . ReadInt32();
            icon_1 = System.Text . Encoding . UTF8 . GetString( from_ . ReadBytes( from_ . ReadInt32() ) );
            icon_2 = System.Text . Encoding . UTF8 . GetString( from_ . ReadBytes( from_ . ReadInt32() ) );
            return this;
        }

        /** Resets this object to default state without allocating heap memory. */
        public t_conf_vip Reuse()
        {
            // Restores the initial state: -1 for the ints and empty for all three strings.
            vip_level = -1;
            vip_desc = string.Empty;
            cond_silver_num = -1;
            fighting_lucci_add_count = -1;
            mail_idx = -1;
            package_idx = -1;
            pve_sweep_count_add_count = -1;
            icon_1 = string.Empty;
            icon_2 = string.Empty;

            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "2" )]
        public t_conf_vip SetCond_silver_num( int value )
        {
            cond_silver_num = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "3" )]
        public t_conf_vip SetFighting_lucci_add_count( int value )
        {
            fighting_lucci_add_count = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "string", "7" )]
        public t_conf_vip SetIcon_1( string value )
        {
            icon_1 = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "string", "8" )]
        public t_conf_vip SetIcon_2( string value )
        {
            icon_2 = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "4" )]
        public t_conf_vip SetMail_idx( int value )
        {
            mail_idx = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "5" )]
        public t_conf_vip SetPackage_idx( int value )
        {
            package_idx = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "6" )]
        public t_conf_vip SetPve_sweep_count_add_count( int value )
        {
            pve_sweep_count_add_count = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "string", "1" )]
        public t_conf_vip SetVip_desc( string value )
        {
            vip_desc = value;
            return this;
        }

        /** (Auto-generated method) Sets value that can be serialized or deserialized using protocol classes. */
        [Invar.InvarRule( "int32", "0" )]
        public t_conf_vip SetVip_level( int value )
        {
            vip_level = value;
            return this;
        }

        /** Returns text representation of this object. Useful for debugging. */
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb . Append( "{ " );
            sb . Append( GetType().ToString() );
            sb . Append( ", vip_level:" );
            sb . Append( vip_level . ToString() );
            sb . Append( ", vip_desc:" );
            sb . Append( "\"" + vip_desc + "\"" );
            sb . Append( ", cond_silver_num:" );
            sb . Append( cond_silver_num . ToString() );
            sb . Append( ", fighting_lucci_add_count:" );
            sb . Append( fighting_lucci_add_count . ToString() );
            sb . Append( ", mail_idx:" );
            sb . Append( mail_idx . ToString() );
            sb . Append( ", package_idx:" );
            sb . Append( package_idx . ToString() );
            sb . Append( ", pve_sweep_count_add_count:" );
            sb . Append( pve_sweep_count_add_count . ToString() );
            sb . Append( ", icon_1:" );
            sb . Append( "\"" + icon_1 + "\"" );
            sb . Append( ", icon_2:" );
            sb . Append( "\"" + icon_2 + "\"" );
            sb . Append( " }" );
            return sb . ToString();
        }

        /** Returns XML representation of this object. Useful for XML serialization. */
        public String ToStringXml( string name )
        {
            StringBuilder header = new StringBuilder();
            StringBuilder attributes = new StringBuilder();
            StringBuilder childElems = new StringBuilder();
            attributes . Append( " vip_level=\"" );
            attributes . Append( vip_level . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " vip_desc=\"" );
            attributes . Append( vip_desc );
            attributes . Append( "\"" );
            attributes . Append( " cond_silver_num=\"" );
            attributes . Append( cond_silver_num . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " fighting_lucci_add_count=\"" );
            attributes . Append( fighting_lucci_add_count . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " mail_idx=\"" );
            attributes . Append( mail_idx . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " package_idx=\"" );
            attributes . Append( package_idx . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " pve_sweep_count_add_count=\"" );
            attributes . Append( pve_sweep_count_add_count . ToString() );
            attributes . Append( "\"" );
            attributes . Append( " icon_1=\"" );
            // icon_1 and icon_2 go into the XML unescaped.
            attributes . Append( icon_1 );
            attributes . Append( "\"" );
            attributes . Append( " icon_2=\"" );
            attributes . Append( icon_2 );
            attributes . Append( "\"" );
            header . Append( "<" );
            header . Append( name );
            header . Append( attributes );
            if ( childElems . Length == 0 )
            {
                header . Append( "/>" );
            }
            else
            {
                header . Append( ">" );
                header . Append( childElems );
                header . Append( "</" );
                header . Append( name );
                header . Append( ">" );
            }

            return header . ToString();
        }

        /// <summary>
        /// Must mirror both Read overloads. Each string writes its UTF-8 byte length before its
        /// bytes.
        /// </summary>
        public override RushPacket Write(System.IO.BinaryWriter dest)
        {
            dest . Write( vip_level );
            byte[] vip_desc_bytes = System.Text . Encoding . UTF8 . GetBytes( vip_desc );
            dest . Write( vip_desc_bytes . Length );
            dest . Write( vip_desc_bytes );
            dest . Write( cond_silver_num );
            dest . Write( fighting_lucci_add_count );
            dest . Write( mail_idx );
            dest . Write( package_idx );
            dest . Write( pve_sweep_count_add_count );
            byte[] icon_1_bytes = System.Text . Encoding . UTF8 . GetBytes( icon_1 );
            dest . Write( icon_1_bytes . Length );
            dest . Write( icon_1_bytes );
            byte[] icon_2_bytes = System.Text . Encoding . UTF8 . GetBytes( icon_2 );
            dest . Write( icon_2_bytes . Length );
            dest . Write( icon_2_bytes );
            return this;
        }

        /// <summary>
        /// This must match the BinaryReader overload field for field.
        /// </summary>
        public override RushPacket Read(DataStreamReader from_)
        {
            vip_level = from_.ReadInt32();
            vip_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            cond_silver_num = from_.ReadInt32();
            fighting_lucci_add_count = from_.ReadInt32();
            mail_idx = from_.ReadInt32();
            package_idx = from_.ReadInt32();
            pve_sweep_count_add_count = from_.ReadInt32();
            icon_1 = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            icon_2 = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            return this;
        }
    }   // class t_conf_vip
}   // namespace Protocol
