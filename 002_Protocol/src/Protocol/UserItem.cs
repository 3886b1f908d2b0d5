/*
 * Carries one item record of 23 fields, mostly 32-bit integers plus a 64-bit key and three
 * single-byte fields. It moves the record to and from a byte stream as a fixed-length run, with no
 * length prefixes or optional parts. The two Read overloads and the two Write overloads all use
 * one order, which is also the order of the InvarRule indices 0 to 22. Adding or moving a field
 * therefore means changing all four methods plus the tags. Reuse restores the initial values and
 * Copy overwrites every field, so instances can be refilled, and only the BinaryReader Read
 * reports values through Logger.
 */
using Log;

namespace Protocol
{
    public sealed class UserItem : RushPacket
    {
        /// <summary>
        /// The only 64-bit field. It is the first value written and the first read.
        /// </summary>
        private long key = -1;
        private int itemIdx = -1;
        /// <summary>
        /// itemLevel, isNew and isActive are single bytes that start at 0 and return to 0 on Reuse.
        /// Every int and long field starts at -1 and resets to -1.
        /// </summary>
        private byte itemLevel;
        private int itemExp = -1;
        private int itemStarLevel = -1;
        private int itemPowerLevel = -1;
        private int itemControlLevel = -1;
        private int attackPoint = -1;
        private int defensePoint = -1;
        private int speedPoint = -1;
        private int skill1 = -1;
        private int skill2 = -1;
        private int skill3 = -1;
        private byte isNew;
        private int maxSpeed = -1;
        private int acceleration = -1;
        private int boostChangeForce = -1;
        private int defense = -1;
        private int flexibility = -1;
        private int createDate = -1;
        private int life = -1;
        private int lefttime = -1;
        private byte isActive;

        public UserItem()
        {
        }

        /// <summary>
        /// Overwrites all 23 fields with the source's values and returns this; a self-copy or a
        /// null source leaves this unchanged. Every field is a value type, so nothing is shared
        /// with the source afterwards.
        /// </summary>
        public UserItem Copy(UserItem from)
        {
            if (this != from && from != null)
            {
                key = from.key;
                itemIdx = from.itemIdx;
                itemLevel = from.itemLevel;
                itemExp = from.itemExp;
                itemStarLevel = from.itemStarLevel;
                itemPowerLevel = from.itemPowerLevel;
                itemControlLevel = from.itemControlLevel;
                attackPoint = from.attackPoint;
                defensePoint = from.defensePoint;
                speedPoint = from.speedPoint;
                skill1 = from.skill1;
                skill2 = from.skill2;
                skill3 = from.skill3;
                isNew = from.isNew;
                maxSpeed = from.maxSpeed;
                acceleration = from.acceleration;
                boostChangeForce = from.boostChangeForce;
                defense = from.defense;
                flexibility = from.flexibility;
                createDate = from.createDate;
                life = from.life;
                lefttime = from.lefttime;
                isActive = from.isActive;
            }

            return this;
        }

        /// <summary>
        /// The second InvarRule argument is the field's position in the wire order. The accessors
        /// are listed alphabetically, so the indices jump around here; for example, acceleration is
        /// 15, the 16th value Read takes.
        /// </summary>
        [Invar.InvarRule("int32", "15")]
        public int GetAcceleration()
        {
            return acceleration;
        }

        [Invar.InvarRule("int32", "7")]
        public int GetAttackPoint()
        {
            return attackPoint;
        }

        [Invar.InvarRule("int32", "16")]
        public int GetBoostChangeForce()
        {
            return boostChangeForce;
        }

        [Invar.InvarRule("int32", "19")]
        public int GetCreateDate()
        {
            return createDate;
        }

        [Invar.InvarRule("int32", "17")]
        public int GetDefense()
        {
            return defense;
        }

        [Invar.InvarRule("int32", "8")]
        public int GetDefensePoint()
        {
            return defensePoint;
        }

        [Invar.InvarRule("int32", "18")]
        public int GetFlexibility()
        {
            return flexibility;
        }

        /// <summary>
        /// isActive is tagged uint8 while itemLevel and isNew are tagged int8. In this class all
        /// three are C# bytes, written and read as one unsigned byte whatever the tag says.
        /// </summary>
        [Invar.InvarRule("uint8", "22")]
        public byte GetIsActive()
        {
            return isActive;
        }

        [Invar.InvarRule("int8", "13")]
        public byte GetIsNew()
        {
            return isNew;
        }

        [Invar.InvarRule("int32", "6")]
        public int GetItemControlLevel()
        {
            return itemControlLevel;
        }

        [Invar.InvarRule("int32", "3")]
        public int GetItemExp()
        {
            return itemExp;
        }

        [Invar.InvarRule("int32", "1")]
        public int GetItemIdx()
        {
            return itemIdx;
        }

        [Invar.InvarRule("int8", "2")]
        public byte GetItemLevel()
        {
            return itemLevel;
        }

        [Invar.InvarRule("int32", "5")]
        public int GetItemPowerLevel()
        {
            return itemPowerLevel;
        }

        [Invar.InvarRule("int32", "4")]
        public int GetItemStarLevel()
        {
            return itemStarLevel;
        }

        /// <summary>
        /// Index 0, the first eight bytes of every record.
        /// </summary>
        [Invar.InvarRule("int64", "0")]
        public long GetKey()
        {
            return key;
        }

        /// <summary>
        /// Index 21 makes lefttime the last int32, read just before the closing isActive byte.
        /// </summary>
        [Invar.InvarRule("int32", "21")]
        public int GetLefttime()
        {
            return lefttime;
        }

        [Invar.InvarRule("int32", "20")]
        public int GetLife()
        {
            return life;
        }

        [Invar.InvarRule("int32", "14")]
        public int GetMaxSpeed()
        {
            return maxSpeed;
        }

        [Invar.InvarRule("int32", "10")]
        public int GetSkill1()
        {
            return skill1;
        }

        [Invar.InvarRule("int32", "11")]
        public int GetSkill2()
        {
            return skill2;
        }

        [Invar.InvarRule("int32", "12")]
        public int GetSkill3()
        {
            return skill3;
        }

        [Invar.InvarRule("int32", "9")]
        public int GetSpeedPoint()
        {
            return speedPoint;
        }

        /// <summary>
        /// Reads the 23 fields in wire order: an 8-byte key, a 4-byte itemIdx and a 1-byte
        /// itemLevel. Then come ten 4-byte ints from itemExp to skill3, a 1-byte isNew, eight
        /// 4-byte ints from maxSpeed to lefttime, and a 1-byte isActive, 87 bytes in all.
        /// </summary>
        public override RushPacket Read(System.IO.BinaryReader from_)
        {
            key = from_.ReadInt64();
            itemIdx = from_.ReadInt32();
            itemLevel = from_.ReadByte();
            itemExp = from_.ReadInt32();
            itemStarLevel = from_.ReadInt32();
            itemPowerLevel = from_.ReadInt32();
            itemControlLevel = from_.ReadInt32();
            attackPoint = from_.ReadInt32();
            defensePoint = from_.ReadInt32();
            speedPoint = from_.ReadInt32();
            skill1 = from_.ReadInt32();
            skill2 = from_.ReadInt32();
            skill3 = from_.ReadInt32();
            isNew = from_.ReadByte();
            maxSpeed = from_.ReadInt32();
            acceleration = from_.ReadInt32();
            boostChangeForce = from_.ReadInt32();
            defense = from_.ReadInt32();
            flexibility = from_.ReadInt32();
            createDate = from_.ReadInt32();
            life = from_.ReadInt32();
            lefttime = from_.ReadInt32();
            // life and lefttime are passed to Logger.Error each time this overload runs, before
            // isActive is read. The data-stream Read has no such calls.
            Logger.Error("{0}","" + life + "___life_READ");
            Logger.Error("{0}","" + lefttime + "___lifetime_READ");
            isActive = from_.ReadByte();
            return this;
        }

        /// <summary>
        /// Restores the initial values, so the instance can be filled again by Read, Copy or the
        /// setters, and returns this.
        /// </summary>
        public UserItem Reuse()
        {
            key = -1;
            itemIdx = -1;
            itemLevel = 0;
            itemExp = -1;
            itemStarLevel = -1;
            itemPowerLevel = -1;
            itemControlLevel = -1;
            attackPoint = -1;
            defensePoint = -1;
            speedPoint = -1;
            skill1 = -1;
            skill2 = -1;
            skill3 = -1;
            isNew = 0;
            maxSpeed = -1;
            acceleration = -1;
            boostChangeForce = -1;
            defense = -1;
            flexibility = -1;
            createDate = -1;
            life = -1;
            lefttime = -1;
            isActive = 0;
            return this;
        }

        /// <summary>
        /// Each setter stores the value as given and returns this, so calls chain, as in new
        /// UserItem().SetKey(5).SetItemIdx(2). None of the setters checks ranges.
        /// </summary>
        [Invar.InvarRule("int32", "15")]
        public UserItem SetAcceleration(int value)
        {
            acceleration = value;
            return this;
        }

        [Invar.InvarRule("int32", "7")]
        public UserItem SetAttackPoint(int value)
        {
            attackPoint = value;
            return this;
        }

        [Invar.InvarRule("int32", "16")]
        public UserItem SetBoostChangeForce(int value)
        {
            boostChangeForce = value;
            return this;
        }

        [Invar.InvarRule("int32", "19")]
        public UserItem SetCreateDate(int value)
        {
            createDate = value;
            return this;
        }

        [Invar.InvarRule("int32", "17")]
        public UserItem SetDefense(int value)
        {
            defense = value;
            return this;
        }

        [Invar.InvarRule("int32", "8")]
        public UserItem SetDefensePoint(int value)
        {
            defensePoint = value;
            return this;
        }

        [Invar.InvarRule("int32", "18")]
        public UserItem SetFlexibility(int value)
        {
            flexibility = value;
            return this;
        }

        /// <summary>
        /// Takes any byte value; nothing in this class limits isActive or isNew to 0 and 1.
        /// </summary>
        [Invar.InvarRule("uint8", "22")]
        public UserItem SetIsActive(byte value)
        {
            isActive = value;
            return this;
        }

        [Invar.InvarRule("int8", "13")]
        public UserItem SetIsNew(byte value)
        {
            isNew = value;
            return this;
        }

        [Invar.InvarRule("int32", "6")]
        public UserItem SetItemControlLevel(int value)
        {
            itemControlLevel = value;
            return this;
        }

        [Invar.InvarRule("int32", "3")]
        public UserItem SetItemExp(int value)
        {
            itemExp = value;
            return this;
        }

        [Invar.InvarRule("int32", "1")]
        public UserItem SetItemIdx(int value)
        {
            itemIdx = value;
            return this;
        }

        [Invar.InvarRule("int8", "2")]
        public UserItem SetItemLevel(byte value)
        {
            itemLevel = value;
            return this;
        }

        [Invar.InvarRule("int32", "5")]
        public UserItem SetItemPowerLevel(int value)
        {
            itemPowerLevel = value;
            return this;
        }

        [Invar.InvarRule("int32", "4")]
        public UserItem SetItemStarLevel(int value)
        {
            itemStarLevel = value;
            return this;
        }

        [Invar.InvarRule("int64", "0")]
        public UserItem SetKey(long value)
        {
            key = value;
            return this;
        }

        [Invar.InvarRule("int32", "21")]
        public UserItem SetLefttime(int value)
        {
            lefttime = value;
            return this;
        }

        [Invar.InvarRule("int32", "20")]
        public UserItem SetLife(int value)
        {
            life = value;
            return this;
        }

        [Invar.InvarRule("int32", "14")]
        public UserItem SetMaxSpeed(int value)
        {
            maxSpeed = value;
            return this;
        }

        [Invar.InvarRule("int32", "10")]
        public UserItem SetSkill1(int value)
        {
            skill1 = value;
            return this;
        }

        [Invar.InvarRule("int32", "11")]
        public UserItem SetSkill2(int value)
        {
            skill2 = value;
            return this;
        }

        [Invar.InvarRule("int32", "12")]
        public UserItem SetSkill3(int value)
        {
            skill3 = value;
            return this;
        }

        [Invar.InvarRule("int32", "9")]
        public UserItem SetSpeedPoint(int value)
        {
            speedPoint = value;
            return this;
        }

        /// <summary>
        /// Builds a one-line debug form: the type name, then all 23 fields as name:value in wire
        /// order, with bytes printed as decimal numbers. For example, a fresh instance shows key:-1
        /// and isActive:0.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder to_ = new System.Text.StringBuilder();
            to_.Append("{ ");
            to_.Append(GetType().ToString());
            to_.Append(", key:");
            to_.Append(key.ToString());
            to_.Append(", itemIdx:");
            to_.Append(itemIdx.ToString());
            to_.Append(", itemLevel:");
            to_.Append(itemLevel.ToString());
            to_.Append(", itemExp:");
            to_.Append(itemExp.ToString());
            to_.Append(", itemStarLevel:");
            to_.Append(itemStarLevel.ToString());
            to_.Append(", itemPowerLevel:");
            to_.Append(itemPowerLevel.ToString());
            to_.Append(", itemControlLevel:");
            to_.Append(itemControlLevel.ToString());
            to_.Append(", attackPoint:");
            to_.Append(attackPoint.ToString());
            to_.Append(", defensePoint:");
            to_.Append(defensePoint.ToString());
            to_.Append(", speedPoint:");
            to_.Append(speedPoint.ToString());
            to_.Append(", skill1:");
            to_.Append(skill1.ToString());
            to_.Append(", skill2:");
            to_.Append(skill2.ToString());
            to_.Append(", skill3:");
            to_.Append(skill3.ToString());
            to_.Append(", isNew:");
            to_.Append(isNew.ToString());
            to_.Append(", maxSpeed:");
            to_.Append(maxSpeed.ToString());
            to_.Append(", acceleration:");
            to_.Append(acceleration.ToString());
            to_.Append(", boostChangeForce:");
            to_.Append(boostChangeForce.ToString());
            to_.Append(", defense:");
            to_.Append(defense.ToString());
            to_.Append(", flexibility:");
            to_.Append(flexibility.ToString());
            to_.Append(", createDate:");
            to_.Append(createDate.ToString());
            to_.Append(", life:");
            to_.Append(life.ToString());
            to_.Append(", lefttime:");
            to_.Append(lefttime.ToString());
            to_.Append(", isActive:");
            to_.Append(isActive.ToString());
            to_.Append(" }");
            return to_.ToString();
        }

        /// <summary>
        /// Renders the record as one XML element named by name, with all 23 fields as attributes in
        /// wire order. tagBody is never filled in this class, so the else branch does not run and
        /// the result always ends with /&gt;. For example, name item on a fresh instance begins
        /// &lt;item key="-1" itemIdx="-1" itemLevel="0".
        /// </summary>
        public string ToStringXml(string name)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            System.Text.StringBuilder tagValue = new System.Text.StringBuilder();
            System.Text.StringBuilder tagBody = new System.Text.StringBuilder();
            tagValue.Append(" key=\"");
            tagValue.Append(key.ToString());
            tagValue.Append("\"");
            tagValue.Append(" itemIdx=\"");
            tagValue.Append(itemIdx.ToString());
            tagValue.Append("\"");
            tagValue.Append(" itemLevel=\"");
            tagValue.Append(itemLevel.ToString());
            tagValue.Append("\"");
            tagValue.Append(" itemExp=\"");
            tagValue.Append(itemExp.ToString());
            tagValue.Append("\"");
            tagValue.Append(" itemStarLevel=\"");
            tagValue.Append(itemStarLevel.ToString());
            tagValue.Append("\"");
            tagValue.Append(" itemPowerLevel=\"");
            tagValue.Append(itemPowerLevel.ToString());
            tagValue.Append("\"");
            tagValue.Append(" itemControlLevel=\"");
            tagValue.Append(itemControlLevel.ToString());
            tagValue.Append("\"");
            tagValue.Append(" attackPoint=\"");
            tagValue.Append(attackPoint.ToString());
            tagValue.Append("\"");
            tagValue.Append(" defensePoint=\"");
            tagValue.Append(defensePoint.ToString());
            tagValue.Append("\"");
            tagValue.Append(" speedPoint=\"");
            tagValue.Append(speedPoint.ToString());
            tagValue.Append("\"");
            tagValue.Append(" skill1=\"");
            tagValue.Append(skill1.ToString());
            tagValue.Append("\"");
            tagValue.Append(" skill2=\"");
            tagValue.Append(skill2.ToString());
            tagValue.Append("\"");
            tagValue.Append(" skill3=\"");
            tagValue.Append(skill3.ToString());
            tagValue.Append("\"");
            tagValue.Append(" isNew=\"");
            tagValue.Append(isNew.ToString());
            tagValue.Append("\"");
            tagValue.Append(" maxSpeed=\"");
            tagValue.Append(maxSpeed.ToString());
            tagValue.Append("\"");
            tagValue.Append(" acceleration=\"");
            tagValue.Append(acceleration.ToString());
            tagValue.Append("\"");
            tagValue.Append(" boostChangeForce=\"");
            tagValue.Append(boostChangeForce.ToString());
            tagValue.Append("\"");
            tagValue.Append(" defense=\"");
            tagValue.Append(defense.ToString());
            tagValue.Append("\"");
            tagValue.Append(" flexibility=\"");
            tagValue.Append(flexibility.ToString());
            tagValue.Append("\"");
            tagValue.Append(" createDate=\"");
            tagValue.Append(createDate.ToString());
            tagValue.Append("\"");
            tagValue.Append(" life=\"");
            tagValue.Append(life.ToString());
            tagValue.Append("\"");
            tagValue.Append(" lefttime=\"");
            tagValue.Append(lefttime.ToString());
            tagValue.Append("\"");
            tagValue.Append(" isActive=\"");
            tagValue.Append(isActive.ToString());
            tagValue.Append("\"");
            builder.Append("<");
            builder.Append(name);
            builder.Append(tagValue);
            if (tagBody.Length == 0)
            {
                builder.Append("/>");
            }
            else
            {
                builder.Append(">");
                builder.Append(tagBody);
                builder.Append("</");
                builder.Append(name);
                builder.Append(">");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Writes the 23 fields in the order both Read overloads expect. With BinaryWriter the long
        /// takes 8 bytes, each int 4 and each byte 1, giving 8+4+1+40+1+32+1 = 87 bytes per record.
        /// Nothing marks where the record ends, so the reader must already know it is reading a
        /// UserItem.
        /// </summary>
        public override RushPacket Write(System.IO.BinaryWriter dest)
        {
            dest.Write(key);
            dest.Write(itemIdx);
            // itemLevel is a byte, so this calls the one-byte overload. Changing its type to int
            // would make the record 90 bytes and shift every later field for readers.
            dest.Write(itemLevel);
            dest.Write(itemExp);
            dest.Write(itemStarLevel);
            dest.Write(itemPowerLevel);
            dest.Write(itemControlLevel);
            dest.Write(attackPoint);
            dest.Write(defensePoint);
            dest.Write(speedPoint);
            dest.Write(skill1);
            dest.Write(skill2);
            dest.Write(skill3);
            dest.Write(isNew);
            dest.Write(maxSpeed);
            dest.Write(acceleration);
            dest.Write(boostChangeForce);
            dest.Write(defense);
            dest.Write(flexibility);
            dest.Write(createDate);
            dest.Write(life);
            dest.Write(lefttime);
            dest.Write(isActive);
            return this;
        }

        /// <summary>
        /// Same order as the BinaryReader overload, with no logging. The three byte fields come
        /// through ReadByte, matching the byte overloads used by the data-stream Write.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            key = from_.ReadInt64();
            itemIdx = from_.ReadInt32();
            itemLevel = from_.ReadByte();
            itemExp = from_.ReadInt32();
            itemStarLevel = from_.ReadInt32();
            itemPowerLevel = from_.ReadInt32();
            itemControlLevel = from_.ReadInt32();
            attackPoint = from_.ReadInt32();
            defensePoint = from_.ReadInt32();
            speedPoint = from_.ReadInt32();
            skill1 = from_.ReadInt32();
            skill2 = from_.ReadInt32();
            skill3 = from_.ReadInt32();
            isNew = from_.ReadByte();
            maxSpeed = from_.ReadInt32();
            acceleration = from_.ReadInt32();
            boostChangeForce = from_.ReadInt32();
            defense = from_.ReadInt32();
            flexibility = from_.ReadInt32();
            createDate = from_.ReadInt32();
            life = from_.ReadInt32();
            lefttime = from_.ReadInt32();
            isActive = from_.ReadByte();
            return this;
        }

        /// <summary>
        /// Mirrors the BinaryWriter overload field for field, relying on the data stream's long,
        /// int and byte overloads.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(key);
            dest.Write(itemIdx);
            dest.Write(itemLevel);
            dest.Write(itemExp);
            dest.Write(itemStarLevel);
            dest.Write(itemPowerLevel);
            dest.Write(itemControlLevel);
            dest.Write(attackPoint);
            dest.Write(defensePoint);
            dest.Write(speedPoint);
            dest.Write(skill1);
            dest.Write(skill2);
            dest.Write(skill3);
            dest.Write(isNew);
            dest.Write(maxSpeed);
            dest.Write(acceleration);
            dest.Write(boostChangeForce);
            dest.Write(defense);
            dest.Write(flexibility);
            dest.Write(createDate);
            dest.Write(life);
            dest.Write(lefttime);
            dest.Write(isActive);
            return this;
        }
    }
}
