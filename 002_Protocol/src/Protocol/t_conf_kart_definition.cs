/*
 * Holds one kart configuration record of 44 numeric values and moves it between memory and a
 * binary stream. Values are set through chained setters or filled by one of the two Read
 * overloads. Write emits them in the same fixed order, so a record written by Write reads back
 * field for field through the BinaryReader overload. Reuse returns every field to its initial
 * value and Copy overwrites this instance from another, so one instance can be refilled instead of
 * allocating a new one. ToString and ToStringXml render the same values as text. Write and both
 * Read overloads hand the instance to the WriteLogToFile singleton after the stream work
 * completes.
 */
using System.IO;
using System.Text;


namespace Protocol
{
    /// <summary>
    /// The field order in Write and both Read overloads is the whole layout this class puts on the
    /// stream. On the BinaryWriter path every value is four bytes, 44 values in all, which gives a
    /// fixed 176-byte record. Write adds no length prefix or field tag of its own, so a reader can
    /// only find a value by its position.
    /// </summary>
    sealed public class t_conf_kart_definition : RushPacket
    {
        /// <summary>
        /// The attribute's first argument names the wire type and the second is the field's
        /// position in the Write and Read sequence. Id is position 0, so it is the first four bytes
        /// of the record.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetId()
        {
            return Id;
        }
        [Invar.InvarRule("int32", "0")]
        public t_conf_kart_definition SetId(int value)
        {
            Id = value;
            return this;
        }
        /// <summary>
        /// Starts at -1 rather than the int default of 0. Reuse writes -1 back, so a record that
        /// has been reset looks the same as a new one.
        /// </summary>
        int Id = -1;

        /// <summary>
        /// Position 1 follows Id, so on the BinaryWriter path Mass occupies bytes 4 to 7 of the
        /// record.
        /// </summary>
        [Invar.InvarRule("float", "1")]
        public float GetMass()
        {
            return Mass;
        }
        [Invar.InvarRule("float", "1")]
        public t_conf_kart_definition SetMass(float value)
        {
            Mass = value;
            return this;
        }
        /// <summary>
        /// Float fields have no initializer, so they start at 0, which is also what Reuse assigns
        /// to them.
        /// </summary>
        float Mass;

        [Invar.InvarRule("float", "2")]
        public float GetAirfriction()
        {
            return Airfriction;
        }
        [Invar.InvarRule("float", "2")]
        public t_conf_kart_definition SetAirfriction(float value)
        {
            Airfriction = value;
            return this;
        }
        float Airfriction;

        /// <summary>
        /// Position 3 puts Dragfactor at bytes 12 to 15. Positions 1 through 17 form one unbroken
        /// run of floats, so field n in that run starts at byte n times 4.
        /// </summary>
        [Invar.InvarRule("float", "3")]
        public float GetDragfactor()
        {
            return Dragfactor;
        }
        [Invar.InvarRule("float", "3")]
        public t_conf_kart_definition SetDragfactor(float value)
        {
            Dragfactor = value;
            return this;
        }
        float Dragfactor;

        /// <summary>
        /// Forwardaccelforce at position 4 starts at byte 16. Write and Read use the field
        /// directly, not this getter or setter, so changing an accessor does not change the bytes.
        /// </summary>
        [Invar.InvarRule("float", "4")]
        public float GetForwardaccelforce()
        {
            return Forwardaccelforce;
        }
        [Invar.InvarRule("float", "4")]
        public t_conf_kart_definition SetForwardaccelforce(float value)
        {
            Forwardaccelforce = value;
            return this;
        }
        float Forwardaccelforce;

        /// <summary>
        /// Position 5, bytes 20 to 23, read back with ReadSingle like every value in the first
        /// float run.
        /// </summary>
        [Invar.InvarRule("float", "5")]
        public float GetBackwardaccelforce()
        {
            return Backwardaccelforce;
        }
        [Invar.InvarRule("float", "5")]
        public t_conf_kart_definition SetBackwardaccelforce(float value)
        {
            Backwardaccelforce = value;
            return this;
        }
        float Backwardaccelforce;

        /// <summary>
        /// Position 6, bytes 24 to 27. The brake values are separate fields, and the class applies
        /// no relation between them.
        /// </summary>
        [Invar.InvarRule("float", "6")]
        public float GetGripbrakeforce()
        {
            return Gripbrakeforce;
        }
        [Invar.InvarRule("float", "6")]
        public t_conf_kart_definition SetGripbrakeforce(float value)
        {
            Gripbrakeforce = value;
            return this;
        }
        float Gripbrakeforce;

        /// <summary>
        /// Position 7, bytes 28 to 31.
        /// </summary>
        [Invar.InvarRule("float", "7")]
        public float GetSlipbrakeforce()
        {
            return Slipbrakeforce;
        }
        [Invar.InvarRule("float", "7")]
        public t_conf_kart_definition SetSlipbrakeforce(float value)
        {
            Slipbrakeforce = value;
            return this;
        }
        float Slipbrakeforce;

        /// <summary>
        /// Position 8, bytes 32 to 35. The value is stored exactly as given; this class does no
        /// unit conversion or range check on it.
        /// </summary>
        [Invar.InvarRule("float", "8")]
        public float GetMaxsteerangle()
        {
            return Maxsteerangle;
        }
        [Invar.InvarRule("float", "8")]
        public t_conf_kart_definition SetMaxsteerangle(float value)
        {
            Maxsteerangle = value;
            return this;
        }
        float Maxsteerangle;

        /// <summary>
        /// Position 9, bytes 36 to 39.
        /// </summary>
        [Invar.InvarRule("float", "9")]
        public float GetSteerconstraint()
        {
            return Steerconstraint;
        }
        [Invar.InvarRule("float", "9")]
        public t_conf_kart_definition SetSteerconstraint(float value)
        {
            Steerconstraint = value;
            return this;
        }
        float Steerconstraint;

        /// <summary>
        /// Position 10, bytes 40 to 43. Front and rear grip values are independent fields, and
        /// neither is derived from the other.
        /// </summary>
        [Invar.InvarRule("float", "10")]
        public float GetFrontgripfactor()
        {
            return Frontgripfactor;
        }
        [Invar.InvarRule("float", "10")]
        public t_conf_kart_definition SetFrontgripfactor(float value)
        {
            Frontgripfactor = value;
            return this;
        }
        float Frontgripfactor;

        /// <summary>
        /// Position 11, bytes 44 to 47.
        /// </summary>
        [Invar.InvarRule("float", "11")]
        public float GetReargripfactor()
        {
            return Reargripfactor;
        }
        [Invar.InvarRule("float", "11")]
        public t_conf_kart_definition SetReargripfactor(float value)
        {
            Reargripfactor = value;
            return this;
        }
        float Reargripfactor;

        /// <summary>
        /// Position 12, bytes 48 to 51.
        /// </summary>
        [Invar.InvarRule("float", "12")]
        public float GetDrifttriggerfactor()
        {
            return Drifttriggerfactor;
        }
        [Invar.InvarRule("float", "12")]
        public t_conf_kart_definition SetDrifttriggerfactor(float value)
        {
            Drifttriggerfactor = value;
            return this;
        }
        float Drifttriggerfactor;

        /// <summary>
        /// Position 13, bytes 52 to 55. It is a float like its neighbours, so it is written with
        /// the float overload of BinaryWriter.Write.
        /// </summary>
        [Invar.InvarRule("float", "13")]
        public float GetDrifttriggertime()
        {
            return Drifttriggertime;
        }
        [Invar.InvarRule("float", "13")]
        public t_conf_kart_definition SetDrifttriggertime(float value)
        {
            Drifttriggertime = value;
            return this;
        }
        float Drifttriggertime;

        /// <summary>
        /// Position 14, bytes 56 to 59.
        /// </summary>
        [Invar.InvarRule("float", "14")]
        public float GetDriftslipfactor()
        {
            return Driftslipfactor;
        }
        [Invar.InvarRule("float", "14")]
        public t_conf_kart_definition SetDriftslipfactor(float value)
        {
            Driftslipfactor = value;
            return this;
        }
        float Driftslipfactor;

        /// <summary>
        /// Position 15, bytes 60 to 63.
        /// </summary>
        [Invar.InvarRule("float", "15")]
        public float GetDriftescapeforce()
        {
            return Driftescapeforce;
        }
        [Invar.InvarRule("float", "15")]
        public t_conf_kart_definition SetDriftescapeforce(float value)
        {
            Driftescapeforce = value;
            return this;
        }
        float Driftescapeforce;

        /// <summary>
        /// Position 16, bytes 64 to 67.
        /// </summary>
        [Invar.InvarRule("float", "16")]
        public float GetCornerdrawfactor()
        {
            return Cornerdrawfactor;
        }
        [Invar.InvarRule("float", "16")]
        public t_conf_kart_definition SetCornerdrawfactor(float value)
        {
            Cornerdrawfactor = value;
            return this;
        }
        float Cornerdrawfactor;

        /// <summary>
        /// Driftmaxgauge at position 17 is the last value of the first float run. The next value is
        /// an int32, so its four bytes are read with ReadInt32 instead of ReadSingle.
        /// </summary>
        [Invar.InvarRule("float", "17")]
        public float GetDriftmaxgauge()
        {
            return Driftmaxgauge;
        }
        [Invar.InvarRule("float", "17")]
        public t_conf_kart_definition SetDriftmaxgauge(float value)
        {
            Driftmaxgauge = value;
            return this;
        }
        float Driftmaxgauge;

        /// <summary>
        /// Shadow is an int32 at position 18, between the two float runs. Both Read overloads call
        /// ReadInt32 at this point, so a type change here must be matched there. The four bytes are
        /// interpreted by the reading call, not by any tag in the stream.
        /// </summary>
        [Invar.InvarRule("int32", "18")]
        public int GetShadow()
        {
            return Shadow;
        }
        [Invar.InvarRule("int32", "18")]
        public t_conf_kart_definition SetShadow(int value)
        {
            Shadow = value;
            return this;
        }
        /// <summary>
        /// Initialized to -1 like the other int fields, and restored to -1 by Reuse.
        /// </summary>
        int Shadow = -1;

        /// <summary>
        /// Positions 19 to 28 are the second float run. BoostChangeForce starts at byte 76, which
        /// is 19 times 4.
        /// </summary>
        [Invar.InvarRule("float", "19")]
        public float GetBoostChangeForce()
        {
            return BoostChangeForce;
        }
        [Invar.InvarRule("float", "19")]
        public t_conf_kart_definition SetBoostChangeForce(float value)
        {
            BoostChangeForce = value;
            return this;
        }
        float BoostChangeForce;

        /// <summary>
        /// Position 20, bytes 80 to 83.
        /// </summary>
        [Invar.InvarRule("float", "20")]
        public float GetTwistForce()
        {
            return TwistForce;
        }
        [Invar.InvarRule("float", "20")]
        public t_conf_kart_definition SetTwistForce(float value)
        {
            TwistForce = value;
            return this;
        }
        float TwistForce;

        /// <summary>
        /// Position 21, bytes 84 to 87, the last of the three base values that the following
        /// increment fields sit beside.
        /// </summary>
        [Invar.InvarRule("float", "21")]
        public float GetDefense()
        {
            return Defense;
        }
        [Invar.InvarRule("float", "21")]
        public t_conf_kart_definition SetDefense(float value)
        {
            Defense = value;
            return this;
        }
        float Defense;

        /// <summary>
        /// The Increment fields occupy positions 22 to 28, after the base values at 19 to 21. The
        /// class stores each value and its increment side by side and does no arithmetic between
        /// them.
        /// </summary>
        [Invar.InvarRule("float", "22")]
        public float GetMassIncrement()
        {
            return MassIncrement;
        }
        [Invar.InvarRule("float", "22")]
        public t_conf_kart_definition SetMassIncrement(float value)
        {
            MassIncrement = value;
            return this;
        }
        float MassIncrement;

        /// <summary>
        /// Position 23, bytes 92 to 95.
        /// </summary>
        [Invar.InvarRule("float", "23")]
        public float GetAirfrictionIncrement()
        {
            return AirfrictionIncrement;
        }
        [Invar.InvarRule("float", "23")]
        public t_conf_kart_definition SetAirfrictionIncrement(float value)
        {
            AirfrictionIncrement = value;
            return this;
        }
        float AirfrictionIncrement;

        [Invar.InvarRule("float", "24")]
        public float GetDragfactorIncrement()
        {
            return DragfactorIncrement;
        }
        [Invar.InvarRule("float", "24")]
        public t_conf_kart_definition SetDragfactorIncrement(float value)
        {
            DragfactorIncrement = value;
            return this;
        }
        float DragfactorIncrement;

        /// <summary>
        /// Position 25, bytes 100 to 103.
        /// </summary>
        [Invar.InvarRule("float", "25")]
        public float GetForwardaccelforceIncrement()
        {
            return ForwardaccelforceIncrement;
        }
        [Invar.InvarRule("float", "25")]
        public t_conf_kart_definition SetForwardaccelforceIncrement(float value)
        {
            ForwardaccelforceIncrement = value;
            return this;
        }
        float ForwardaccelforceIncrement;

        [Invar.InvarRule("float", "26")]
        public float GetBoostChangeForceIncrement()
        {
            return BoostChangeForceIncrement;
        }
        [Invar.InvarRule("float", "26")]
        public t_conf_kart_definition SetBoostChangeForceIncrement(float value)
        {
            BoostChangeForceIncrement = value;
            return this;
        }
        float BoostChangeForceIncrement;

        /// <summary>
        /// Position 27, bytes 108 to 111.
        /// </summary>
        [Invar.InvarRule("float", "27")]
        public float GetTwistForceIncrement()
        {
            return TwistForceIncrement;
        }
        [Invar.InvarRule("float", "27")]
        public t_conf_kart_definition SetTwistForceIncrement(float value)
        {
            TwistForceIncrement = value;
            return this;
        }
        float TwistForceIncrement;

        /// <summary>
        /// Position 28, bytes 112 to 115, the last float in the record. Everything after it is
        /// int32.
        /// </summary>
        [Invar.InvarRule("float", "28")]
        public float GetDefenseIncrement()
        {
            return DefenseIncrement;
        }
        [Invar.InvarRule("float", "28")]
        public t_conf_kart_definition SetDefenseIncrement(float value)
        {
            DefenseIncrement = value;
            return this;
        }
        float DefenseIncrement;

        /// <summary>
        /// Positions 29 to 43 are all int32, so from byte 116 to the end of the 176-byte record
        /// every value is read with ReadInt32.
        /// </summary>
        [Invar.InvarRule("int32", "29")]
        public int GetStar_item_idx()
        {
            return star_item_idx;
        }
        [Invar.InvarRule("int32", "29")]
        public t_conf_kart_definition SetStar_item_idx(int value)
        {
            star_item_idx = value;
            return this;
        }
        /// <summary>
        /// Like each int field from here on, it starts at -1, the same value Reuse assigns.
        /// </summary>
        int star_item_idx = -1;

        /// <summary>
        /// The three star counts are separate fields at positions 30, 31 and 32. The class does not
        /// relate them to each other or to star_item_idx.
        /// </summary>
        [Invar.InvarRule("int32", "30")]
        public int GetStar1_count()
        {
            return star1_count;
        }
        [Invar.InvarRule("int32", "30")]
        public t_conf_kart_definition SetStar1_count(int value)
        {
            star1_count = value;
            return this;
        }
        int star1_count = -1;

        [Invar.InvarRule("int32", "31")]
        public int GetStar2_count()
        {
            return star2_count;
        }
        [Invar.InvarRule("int32", "31")]
        public t_conf_kart_definition SetStar2_count(int value)
        {
            star2_count = value;
            return this;
        }
        int star2_count = -1;

        [Invar.InvarRule("int32", "32")]
        public int GetStar3_count()
        {
            return star3_count;
        }
        [Invar.InvarRule("int32", "32")]
        public t_conf_kart_definition SetStar3_count(int value)
        {
            star3_count = value;
            return this;
        }
        int star3_count = -1;

        /// <summary>
        /// Position 33, bytes 132 to 135.
        /// </summary>
        [Invar.InvarRule("int32", "33")]
        public int GetSystem_group()
        {
            return system_group;
        }
        [Invar.InvarRule("int32", "33")]
        public t_conf_kart_definition SetSystem_group(int value)
        {
            system_group = value;
            return this;
        }
        int system_group = -1;

        /// <summary>
        /// The F fields at positions 34 to 38 and the final F fields at 39 to 43 are stored
        /// independently. Nothing in this class derives a final value from its base value.
        /// </summary>
        [Invar.InvarRule("int32", "34")]
        public int GetMaxSpeedF()
        {
            return maxSpeedF;
        }
        [Invar.InvarRule("int32", "34")]
        public t_conf_kart_definition SetMaxSpeedF(int value)
        {
            maxSpeedF = value;
            return this;
        }
        int maxSpeedF = -1;

        /// <summary>
        /// Position 35, bytes 140 to 143.
        /// </summary>
        [Invar.InvarRule("int32", "35")]
        public int GetAccelerationF()
        {
            return accelerationF;
        }
        [Invar.InvarRule("int32", "35")]
        public t_conf_kart_definition SetAccelerationF(int value)
        {
            accelerationF = value;
            return this;
        }
        int accelerationF = -1;

        [Invar.InvarRule("int32", "36")]
        public int GetBoostChangeForceF()
        {
            return boostChangeForceF;
        }
        [Invar.InvarRule("int32", "36")]
        public t_conf_kart_definition SetBoostChangeForceF(int value)
        {
            boostChangeForceF = value;
            return this;
        }
        int boostChangeForceF = -1;

        /// <summary>
        /// Position 37, bytes 148 to 151.
        /// </summary>
        [Invar.InvarRule("int32", "37")]
        public int GetDefenseF()
        {
            return defenseF;
        }
        [Invar.InvarRule("int32", "37")]
        public t_conf_kart_definition SetDefenseF(int value)
        {
            defenseF = value;
            return this;
        }
        int defenseF = -1;

        [Invar.InvarRule("int32", "38")]
        public int GetFlexibilityF()
        {
            return flexibilityF;
        }
        [Invar.InvarRule("int32", "38")]
        public t_conf_kart_definition SetFlexibilityF(int value)
        {
            flexibilityF = value;
            return this;
        }
        int flexibilityF = -1;

        [Invar.InvarRule("int32", "39")]
        public int GetFinalMaxSpeedF()
        {
            return finalMaxSpeedF;
        }
        [Invar.InvarRule("int32", "39")]
        public t_conf_kart_definition SetFinalMaxSpeedF(int value)
        {
            finalMaxSpeedF = value;
            return this;
        }
        int finalMaxSpeedF = -1;

        [Invar.InvarRule("int32", "40")]
        public int GetFinalAccelerationF()
        {
            return finalAccelerationF;
        }
        [Invar.InvarRule("int32", "40")]
        public t_conf_kart_definition SetFinalAccelerationF(int value)
        {
            finalAccelerationF = value;
            return this;
        }
        int finalAccelerationF = -1;

        /// <summary>
        /// Position 41, bytes 164 to 167.
        /// </summary>
        [Invar.InvarRule("int32", "41")]
        public int GetFinalBoostChangeForceF()
        {
            return finalBoostChangeForceF;
        }
        [Invar.InvarRule("int32", "41")]
        public t_conf_kart_definition SetFinalBoostChangeForceF(int value)
        {
            finalBoostChangeForceF = value;
            return this;
        }
        int finalBoostChangeForceF = -1;

        [Invar.InvarRule("int32", "42")]
        public int GetFinalDefenseF()
        {
            return finalDefenseF;
        }
        [Invar.InvarRule("int32", "42")]
        public t_conf_kart_definition SetFinalDefenseF(int value)
        {
            finalDefenseF = value;
            return this;
        }
        int finalDefenseF = -1;

        [Invar.InvarRule("int32", "43")]
        public int GetFinalFlexibilityF()
        {
            return finalFlexibilityF;
        }
        [Invar.InvarRule("int32", "43")]
        public t_conf_kart_definition SetFinalFlexibilityF(int value)
        {
            finalFlexibilityF = value;
            return this;
        }
        /// <summary>
        /// Last field, at position 43, bytes 172 to 175. A new field would have to go after it in
        /// Write and both Read overloads, and also in Reuse, Copy, ToString and ToStringXml,
        /// because each of these lists every field by hand.
        /// </summary>
        int finalFlexibilityF = -1;

        /// <summary>
        /// Leaves every field at its initializer, ints at -1 and floats at 0, which is the same
        /// state Reuse produces.
        /// </summary>
        public t_conf_kart_definition()
        {
        }

        /// <summary>
        /// Writes the 44 fields in position order with BinaryWriter, each int and float as four
        /// little-endian bytes, then reports the instance to WriteLogToFile.SendMessage and returns
        /// this. The order must match both Read overloads exactly. Swapping two lines of the same
        /// type would swap those values on the reading side without any error, and swapping an int
        /// with a float would reinterpret their bits.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            // Offset 0: Id as int32. For Id 7 these bytes are 07 00 00 00.
            dest.Write(Id);
            dest.Write(Mass);
            dest.Write(Airfriction);
            dest.Write(Dragfactor);
            dest.Write(Forwardaccelforce);
            dest.Write(Backwardaccelforce);
            dest.Write(Gripbrakeforce);
            dest.Write(Slipbrakeforce);
            dest.Write(Maxsteerangle);
            dest.Write(Steerconstraint);
            dest.Write(Frontgripfactor);
            dest.Write(Reargripfactor);
            dest.Write(Drifttriggerfactor);
            dest.Write(Drifttriggertime);
            dest.Write(Driftslipfactor);
            dest.Write(Driftescapeforce);
            dest.Write(Cornerdrawfactor);
            dest.Write(Driftmaxgauge);
            // Offset 72: Shadow goes through the int overload of Write because the field is an
            // int, which keeps it paired with ReadInt32 in both Read methods.
            dest.Write(Shadow);
            dest.Write(BoostChangeForce);
            dest.Write(TwistForce);
            dest.Write(Defense);
            dest.Write(MassIncrement);
            dest.Write(AirfrictionIncrement);
            dest.Write(DragfactorIncrement);
            dest.Write(ForwardaccelforceIncrement);
            dest.Write(BoostChangeForceIncrement);
            dest.Write(TwistForceIncrement);
            dest.Write(DefenseIncrement);
            // Offset 116: the int32 run that lasts to the end of the record starts here.
            dest.Write(star_item_idx);
            dest.Write(star1_count);
            dest.Write(star2_count);
            dest.Write(star3_count);
            dest.Write(system_group);
            dest.Write(maxSpeedF);
            dest.Write(accelerationF);
            dest.Write(boostChangeForceF);
            dest.Write(defenseF);
            dest.Write(flexibilityF);
            dest.Write(finalMaxSpeedF);
            dest.Write(finalAccelerationF);
            dest.Write(finalBoostChangeForceF);
            dest.Write(finalDefenseF);
            dest.Write(finalFlexibilityF);
            // Logging runs only after all 44 values have been written. If a write throws, for
            // example on a disposed stream, this call is not reached.
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }

        /// <summary>
        /// Fills every field from the stream in the order Write used and returns this, so one
        /// instance can be reused for successive records. On success each call consumes exactly 176
        /// bytes. If the stream ends early, BinaryReader throws EndOfStreamException. Fields read
        /// before that point keep their new values and later ones keep their old ones, so the
        /// instance then mixes two records.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            // Offset 0 to 3. Bytes 07 00 00 00 decode to Id 7 because BinaryReader reads
            // little-endian.
            Id = from_.ReadInt32();
            Mass = from_.ReadSingle();
            Airfriction = from_.ReadSingle();
            Dragfactor = from_.ReadSingle();
            Forwardaccelforce = from_.ReadSingle();
            Backwardaccelforce = from_.ReadSingle();
            Gripbrakeforce = from_.ReadSingle();
            Slipbrakeforce = from_.ReadSingle();
            Maxsteerangle = from_.ReadSingle();
            Steerconstraint = from_.ReadSingle();
            Frontgripfactor = from_.ReadSingle();
            Reargripfactor = from_.ReadSingle();
            Drifttriggerfactor = from_.ReadSingle();
            Drifttriggertime = from_.ReadSingle();
            Driftslipfactor = from_.ReadSingle();
            Driftescapeforce = from_.ReadSingle();
            Cornerdrawfactor = from_.ReadSingle();
            Driftmaxgauge = from_.ReadSingle();
            // Offset 72: the one int32 between the two float runs.
            Shadow = from_.ReadInt32();
            BoostChangeForce = from_.ReadSingle();
            TwistForce = from_.ReadSingle();
            Defense = from_.ReadSingle();
            MassIncrement = from_.ReadSingle();
            AirfrictionIncrement = from_.ReadSingle();
            DragfactorIncrement = from_.ReadSingle();
            ForwardaccelforceIncrement = from_.ReadSingle();
            BoostChangeForceIncrement = from_.ReadSingle();
            TwistForceIncrement = from_.ReadSingle();
            DefenseIncrement = from_.ReadSingle();
            // Offset 116: from here to offset 175 every value is an int32.
            star_item_idx = from_.ReadInt32();
            star1_count = from_.ReadInt32();
            star2_count = from_.ReadInt32();
            star3_count = from_.ReadInt32();
            system_group = from_.ReadInt32();
            maxSpeedF = from_.ReadInt32();
            accelerationF = from_.ReadInt32();
            boostChangeForceF = from_.ReadInt32();
            defenseF = from_.ReadInt32();
            flexibilityF = from_.ReadInt32();
            finalMaxSpeedF = from_.ReadInt32();
            finalAccelerationF = from_.ReadInt32();
            finalBoostChangeForceF = from_.ReadInt32();
            finalDefenseF = from_.ReadInt32();
            finalFlexibilityF = from_.ReadInt32();
            // Called only after the last field has been read, so the logger receives a complete
            // record. It is skipped if any read throws.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
        /// <summary>
        /// Puts every field back to its initial value, -1 for ints and 0 for floats, matching a
        /// newly constructed instance, and returns this. A full Read overwrites all 44 fields
        /// anyway, but Reuse clears the mix of old and new values left by a read that threw
        /// partway.
        /// </summary>
        public t_conf_kart_definition Reuse()
        {
            // Id, Shadow and every field from star_item_idx onward are ints and go back to -1;
            // every float goes back to 0f.
            Id = -1;
            Mass = 0f;
            Airfriction = 0f;
            Dragfactor = 0f;
            Forwardaccelforce = 0f;
            Backwardaccelforce = 0f;
            Gripbrakeforce = 0f;
            Slipbrakeforce = 0f;
            Maxsteerangle = 0f;
            Steerconstraint = 0f;
            Frontgripfactor = 0f;
            Reargripfactor = 0f;
            Drifttriggerfactor = 0f;
            Drifttriggertime = 0f;
            Driftslipfactor = 0f;
            Driftescapeforce = 0f;
            Cornerdrawfactor = 0f;
            Driftmaxgauge = 0f;
            Shadow = -1;
            BoostChangeForce = 0f;
            TwistForce = 0f;
            Defense = 0f;
            MassIncrement = 0f;
            AirfrictionIncrement = 0f;
            DragfactorIncrement = 0f;
            ForwardaccelforceIncrement = 0f;
            BoostChangeForceIncrement = 0f;
            TwistForceIncrement = 0f;
            DefenseIncrement = 0f;
            star_item_idx = -1;
            star1_count = -1;
            star2_count = -1;
            star3_count = -1;
            system_group = -1;
            maxSpeedF = -1;
            accelerationF = -1;
            boostChangeForceF = -1;
            defenseF = -1;
            flexibilityF = -1;
            finalMaxSpeedF = -1;
            finalAccelerationF = -1;
            finalBoostChangeForceF = -1;
            finalDefenseF = -1;
            finalFlexibilityF = -1;
            return this;
        }
        /// <summary>
        /// Copies all 44 fields from the argument into this instance and returns this. When the
        /// argument is null or the same instance nothing is copied, and this is still returned, so
        /// a.Copy(null) leaves a unchanged. All fields are value types, so afterwards changing one
        /// instance does not affect the other.
        /// </summary>
        public t_conf_kart_definition Copy(t_conf_kart_definition from)
        {
            // Both conditions must hold for any field to be copied. The null test is what keeps
            // the from.Id read below from throwing NullReferenceException.
            if (this != from && from != null)
            {
                Id = from.Id;
                Mass = from.Mass;
                Airfriction = from.Airfriction;
                Dragfactor = from.Dragfactor;
                Forwardaccelforce = from.Forwardaccelforce;
                Backwardaccelforce = from.Backwardaccelforce;
                Gripbrakeforce = from.Gripbrakeforce;
                Slipbrakeforce = from.Slipbrakeforce;
                Maxsteerangle = from.Maxsteerangle;
                Steerconstraint = from.Steerconstraint;
                Frontgripfactor = from.Frontgripfactor;
                Reargripfactor = from.Reargripfactor;
                Drifttriggerfactor = from.Drifttriggerfactor;
                Drifttriggertime = from.Drifttriggertime;
                Driftslipfactor = from.Driftslipfactor;
                Driftescapeforce = from.Driftescapeforce;
                Cornerdrawfactor = from.Cornerdrawfactor;
                Driftmaxgauge = from.Driftmaxgauge;
                Shadow = from.Shadow;
                BoostChangeForce = from.BoostChangeForce;
                TwistForce = from.TwistForce;
                Defense = from.Defense;
                MassIncrement = from.MassIncrement;
                AirfrictionIncrement = from.AirfrictionIncrement;
                DragfactorIncrement = from.DragfactorIncrement;
                ForwardaccelforceIncrement = from.ForwardaccelforceIncrement;
                BoostChangeForceIncrement = from.BoostChangeForceIncrement;
                TwistForceIncrement = from.TwistForceIncrement;
                DefenseIncrement = from.DefenseIncrement;
                star_item_idx = from.star_item_idx;
                star1_count = from.star1_count;
                star2_count = from.star2_count;
                star3_count = from.star3_count;
                system_group = from.system_group;
                maxSpeedF = from.maxSpeedF;
                accelerationF = from.accelerationF;
                boostChangeForceF = from.boostChangeForceF;
                defenseF = from.defenseF;
                flexibilityF = from.flexibilityF;
                finalMaxSpeedF = from.finalMaxSpeedF;
                finalAccelerationF = from.finalAccelerationF;
                finalBoostChangeForceF = from.finalBoostChangeForceF;
                finalDefenseF = from.finalDefenseF;
                finalFlexibilityF = from.finalFlexibilityF;
            }
            return this;
        }
        /// <summary>
        /// Builds a one-line text form that starts with the runtime type name and then lists every
        /// field as name:value, separated by ", " and in the same order as Write. For a new
        /// instance it begins { Protocol.t_conf_kart_definition, Id:-1, Mass:0 and ends
        /// finalFlexibilityF:-1 }. Numbers use the parameterless ToString, so float values follow
        /// the current culture and may show a comma as the decimal separator.
        /// </summary>
        public override string ToString()
        {
            StringBuilder dest = new StringBuilder();
            dest.Append("{ ");
            // GetType gives the runtime type, and its ToString includes the namespace.
            dest.Append(GetType().ToString());
            dest.Append(", ");
            dest.Append("Id");
            dest.Append(":");
            dest.Append(Id.ToString());
            dest.Append(", ");
            dest.Append("Mass");
            dest.Append(":");
            dest.Append(Mass.ToString());
            dest.Append(", ");
            dest.Append("Airfriction");
            dest.Append(":");
            dest.Append(Airfriction.ToString());
            dest.Append(", ");
            dest.Append("Dragfactor");
            dest.Append(":");
            dest.Append(Dragfactor.ToString());
            dest.Append(", ");
            dest.Append("Forwardaccelforce");
            dest.Append(":");
            dest.Append(Forwardaccelforce.ToString());
            dest.Append(", ");
            dest.Append("Backwardaccelforce");
            dest.Append(":");
            dest.Append(Backwardaccelforce.ToString());
            dest.Append(", ");
            dest.Append("Gripbrakeforce");
            dest.Append(":");
            dest.Append(Gripbrakeforce.ToString());
            dest.Append(", ");
            dest.Append("Slipbrakeforce");
            dest.Append(":");
            dest.Append(Slipbrakeforce.ToString());
            dest.Append(", ");
            dest.Append("Maxsteerangle");
            dest.Append(":");
            dest.Append(Maxsteerangle.ToString());
            dest.Append(", ");
            dest.Append("Steerconstraint");
            dest.Append(":");
            dest.Append(Steerconstraint.ToString());
            dest.Append(", ");
            dest.Append("Frontgripfactor");
            dest.Append(":");
            dest.Append(Frontgripfactor.ToString());
            dest.Append(", ");
            dest.Append("Reargripfactor");
            dest.Append(":");
            dest.Append(Reargripfactor.ToString());
            dest.Append(", ");
            dest.Append("Drifttriggerfactor");
            dest.Append(":");
            dest.Append(Drifttriggerfactor.ToString());
            dest.Append(", ");
            dest.Append("Drifttriggertime");
            dest.Append(":");
            dest.Append(Drifttriggertime.ToString());
            dest.Append(", ");
            dest.Append("Driftslipfactor");
            dest.Append(":");
            dest.Append(Driftslipfactor.ToString());
            dest.Append(", ");
            dest.Append("Driftescapeforce");
            dest.Append(":");
            dest.Append(Driftescapeforce.ToString());
            dest.Append(", ");
            dest.Append("Cornerdrawfactor");
            dest.Append(":");
            dest.Append(Cornerdrawfactor.ToString());
            dest.Append(", ");
            dest.Append("Driftmaxgauge");
            dest.Append(":");
            dest.Append(Driftmaxgauge.ToString());
            dest.Append(", ");
            dest.Append("Shadow");
            dest.Append(":");
            dest.Append(Shadow.ToString());
            dest.Append(", ");
            dest.Append("BoostChangeForce");
            dest.Append(":");
            dest.Append(BoostChangeForce.ToString());
            dest.Append(", ");
            dest.Append("TwistForce");
            dest.Append(":");
            dest.Append(TwistForce.ToString());
            dest.Append(", ");
            dest.Append("Defense");
            dest.Append(":");
            dest.Append(Defense.ToString());
            dest.Append(", ");
            dest.Append("MassIncrement");
            dest.Append(":");
            dest.Append(MassIncrement.ToString());
            dest.Append(", ");
            dest.Append("AirfrictionIncrement");
            dest.Append(":");
            dest.Append(AirfrictionIncrement.ToString());
            dest.Append(", ");
            dest.Append("DragfactorIncrement");
            dest.Append(":");
            dest.Append(DragfactorIncrement.ToString());
            dest.Append(", ");
            dest.Append("ForwardaccelforceIncrement");
            dest.Append(":");
            dest.Append(ForwardaccelforceIncrement.ToString());
            dest.Append(", ");
            dest.Append("BoostChangeForceIncrement");
            dest.Append(":");
            dest.Append(BoostChangeForceIncrement.ToString());
            dest.Append(", ");
            dest.Append("TwistForceIncrement");
            dest.Append(":");
            dest.Append(TwistForceIncrement.ToString());
            dest.Append(", ");
            dest.Append("DefenseIncrement");
            dest.Append(":");
            dest.Append(DefenseIncrement.ToString());
            dest.Append(", ");
            dest.Append("star_item_idx");
            dest.Append(":");
            dest.Append(star_item_idx.ToString());
            dest.Append(", ");
            dest.Append("star1_count");
            dest.Append(":");
            dest.Append(star1_count.ToString());
            dest.Append(", ");
            dest.Append("star2_count");
            dest.Append(":");
            dest.Append(star2_count.ToString());
            dest.Append(", ");
            dest.Append("star3_count");
            dest.Append(":");
            dest.Append(star3_count.ToString());
            dest.Append(", ");
            dest.Append("system_group");
            dest.Append(":");
            dest.Append(system_group.ToString());
            dest.Append(", ");
            dest.Append("maxSpeedF");
            dest.Append(":");
            dest.Append(maxSpeedF.ToString());
            dest.Append(", ");
            dest.Append("accelerationF");
            dest.Append(":");
            dest.Append(accelerationF.ToString());
            dest.Append(", ");
            dest.Append("boostChangeForceF");
            dest.Append(":");
            dest.Append(boostChangeForceF.ToString());
            dest.Append(", ");
            dest.Append("defenseF");
            dest.Append(":");
            dest.Append(defenseF.ToString());
            dest.Append(", ");
            dest.Append("flexibilityF");
            dest.Append(":");
            dest.Append(flexibilityF.ToString());
            dest.Append(", ");
            dest.Append("finalMaxSpeedF");
            dest.Append(":");
            dest.Append(finalMaxSpeedF.ToString());
            dest.Append(", ");
            dest.Append("finalAccelerationF");
            dest.Append(":");
            dest.Append(finalAccelerationF.ToString());
            dest.Append(", ");
            dest.Append("finalBoostChangeForceF");
            dest.Append(":");
            dest.Append(finalBoostChangeForceF.ToString());
            dest.Append(", ");
            dest.Append("finalDefenseF");
            dest.Append(":");
            dest.Append(finalDefenseF.ToString());
            dest.Append(", ");
            dest.Append("finalFlexibilityF");
            dest.Append(":");
            dest.Append(finalFlexibilityF.ToString());
            // The closing brace follows the last value directly, so no trailing separator appears.
            dest.Append(" }");
            return dest.ToString();
        }
        /// <summary>
        /// Renders the record as one XML element named by the name argument, with every field as an
        /// attribute in Write order. For name kart and a new instance the result begins &lt;kart
        /// Id="-1" Mass="0" and the attributes run on to finalFlexibilityF="-1". As in ToString,
        /// float text follows the current culture.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder dest = new StringBuilder();

            // attr collects the attribute text, and each piece starts with a space so it can
            // follow the element name directly. elem holds child content placed between an opening
            // and a closing tag.
            StringBuilder attr = new StringBuilder();
            StringBuilder elem = new StringBuilder();

            attr.Append(" Id=\"");
            attr.Append(Id.ToString());
            attr.Append("\"");
            attr.Append(" Mass=\"");
            attr.Append(Mass.ToString());
            attr.Append("\"");
            attr.Append(" Airfriction=\"");
            attr.Append(Airfriction.ToString());
            attr.Append("\"");
            attr.Append(" Dragfactor=\"");
            attr.Append(Dragfactor.ToString());
            attr.Append("\"");
            attr.Append(" Forwardaccelforce=\"");
            attr.Append(Forwardaccelforce.ToString());
            attr.Append("\"");
            attr.Append(" Backwardaccelforce=\"");
            attr.Append(Backwardaccelforce.ToString());
            attr.Append("\"");
            attr.Append(" Gripbrakeforce=\"");
            attr.Append(Gripbrakeforce.ToString());
            attr.Append("\"");
            attr.Append(" Slipbrakeforce=\"");
            attr.Append(Slipbrakeforce.ToString());
            attr.Append("\"");
            attr.Append(" Maxsteerangle=\"");
            attr.Append(Maxsteerangle.ToString());
            attr.Append("\"");
            attr.Append(" Steerconstraint=\"");
            attr.Append(Steerconstraint.ToString());
            attr.Append("\"");
            attr.Append(" Frontgripfactor=\"");
            attr.Append(Frontgripfactor.ToString());
            attr.Append("\"");
            attr.Append(" Reargripfactor=\"");
            attr.Append(Reargripfactor.ToString());
            attr.Append("\"");
            attr.Append(" Drifttriggerfactor=\"");
            attr.Append(Drifttriggerfactor.ToString());
            attr.Append("\"");
            attr.Append(" Drifttriggertime=\"");
            attr.Append(Drifttriggertime.ToString());
            attr.Append("\"");
            attr.Append(" Driftslipfactor=\"");
            attr.Append(Driftslipfactor.ToString());
            attr.Append("\"");
            attr.Append(" Driftescapeforce=\"");
            attr.Append(Driftescapeforce.ToString());
            attr.Append("\"");
            attr.Append(" Cornerdrawfactor=\"");
            attr.Append(Cornerdrawfactor.ToString());
            attr.Append("\"");
            attr.Append(" Driftmaxgauge=\"");
            attr.Append(Driftmaxgauge.ToString());
            attr.Append("\"");
            attr.Append(" Shadow=\"");
            attr.Append(Shadow.ToString());
            attr.Append("\"");
            attr.Append(" BoostChangeForce=\"");
            attr.Append(BoostChangeForce.ToString());
            attr.Append("\"");
            attr.Append(" TwistForce=\"");
            attr.Append(TwistForce.ToString());
            attr.Append("\"");
            attr.Append(" Defense=\"");
            attr.Append(Defense.ToString());
            attr.Append("\"");
            attr.Append(" MassIncrement=\"");
            attr.Append(MassIncrement.ToString());
            attr.Append("\"");
            attr.Append(" AirfrictionIncrement=\"");
            attr.Append(AirfrictionIncrement.ToString());
            attr.Append("\"");
            attr.Append(" DragfactorIncrement=\"");
            attr.Append(DragfactorIncrement.ToString());
            attr.Append("\"");
            attr.Append(" ForwardaccelforceIncrement=\"");
            attr.Append(ForwardaccelforceIncrement.ToString());
            attr.Append("\"");
            attr.Append(" BoostChangeForceIncrement=\"");
            attr.Append(BoostChangeForceIncrement.ToString());
            attr.Append("\"");
            attr.Append(" TwistForceIncrement=\"");
            attr.Append(TwistForceIncrement.ToString());
            attr.Append("\"");
            attr.Append(" DefenseIncrement=\"");
            attr.Append(DefenseIncrement.ToString());
            attr.Append("\"");
            attr.Append(" star_item_idx=\"");
            attr.Append(star_item_idx.ToString());
            attr.Append("\"");
            attr.Append(" star1_count=\"");
            attr.Append(star1_count.ToString());
            attr.Append("\"");
            attr.Append(" star2_count=\"");
            attr.Append(star2_count.ToString());
            attr.Append("\"");
            attr.Append(" star3_count=\"");
            attr.Append(star3_count.ToString());
            attr.Append("\"");
            attr.Append(" system_group=\"");
            attr.Append(system_group.ToString());
            attr.Append("\"");
            attr.Append(" maxSpeedF=\"");
            attr.Append(maxSpeedF.ToString());
            attr.Append("\"");
            attr.Append(" accelerationF=\"");
            attr.Append(accelerationF.ToString());
            attr.Append("\"");
            attr.Append(" boostChangeForceF=\"");
            attr.Append(boostChangeForceF.ToString());
            attr.Append("\"");
            attr.Append(" defenseF=\"");
            attr.Append(defenseF.ToString());
            attr.Append("\"");
            attr.Append(" flexibilityF=\"");
            attr.Append(flexibilityF.ToString());
            attr.Append("\"");
            attr.Append(" finalMaxSpeedF=\"");
            attr.Append(finalMaxSpeedF.ToString());
            attr.Append("\"");
            attr.Append(" finalAccelerationF=\"");
            attr.Append(finalAccelerationF.ToString());
            attr.Append("\"");
            attr.Append(" finalBoostChangeForceF=\"");
            attr.Append(finalBoostChangeForceF.ToString());
            attr.Append("\"");
            attr.Append(" finalDefenseF=\"");
            attr.Append(finalDefenseF.ToString());
            attr.Append("\"");
            attr.Append(" finalFlexibilityF=\"");
            attr.Append(finalFlexibilityF.ToString());
            attr.Append("\"");

            dest.Append("<");
            dest.Append(name);
            dest.Append(attr);
            // When elem is empty the element closes itself with />. Otherwise elem sits between
            // the opening tag and a matching closing tag that repeats name.
            if (elem.Length == 0)
            {
                dest.Append("/>");
            }
            else
            {
                dest.Append(">");
                dest.Append(elem);
                dest.Append("</");
                dest.Append(name);
                dest.Append(">");
            }
            return dest.ToString();
        }
        /// <summary>
        /// Uses the same field order and types as the BinaryReader overload, so a record laid out
        /// as Write produces it is decoded in the same sequence. The byte order and end-of-data
        /// behavior come from SelriRex.DataStreamReader, not from this method. Both Read overloads
        /// have to be kept in step with Write whenever a field is added, removed or retyped.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            Id = from_.ReadInt32();
            Mass = from_.ReadSingle();
            Airfriction = from_.ReadSingle();
            Dragfactor = from_.ReadSingle();
            Forwardaccelforce = from_.ReadSingle();
            Backwardaccelforce = from_.ReadSingle();
            Gripbrakeforce = from_.ReadSingle();
            Slipbrakeforce = from_.ReadSingle();
            Maxsteerangle = from_.ReadSingle();
            Steerconstraint = from_.ReadSingle();
            Frontgripfactor = from_.ReadSingle();
            Reargripfactor = from_.ReadSingle();
            Drifttriggerfactor = from_.ReadSingle();
            Drifttriggertime = from_.ReadSingle();
            Driftslipfactor = from_.ReadSingle();
            Driftescapeforce = from_.ReadSingle();
            Cornerdrawfactor = from_.ReadSingle();
            Driftmaxgauge = from_.ReadSingle();
            // Same int32 at position 18 as in the BinaryReader overload.
            Shadow = from_.ReadInt32();
            BoostChangeForce = from_.ReadSingle();
            TwistForce = from_.ReadSingle();
            Defense = from_.ReadSingle();
            MassIncrement = from_.ReadSingle();
            AirfrictionIncrement = from_.ReadSingle();
            DragfactorIncrement = from_.ReadSingle();
            ForwardaccelforceIncrement = from_.ReadSingle();
            BoostChangeForceIncrement = from_.ReadSingle();
            TwistForceIncrement = from_.ReadSingle();
            DefenseIncrement = from_.ReadSingle();
            // The int32 run from position 29 to 43, matching Write.
            star_item_idx = from_.ReadInt32();
            star1_count = from_.ReadInt32();
            star2_count = from_.ReadInt32();
            star3_count = from_.ReadInt32();
            system_group = from_.ReadInt32();
            maxSpeedF = from_.ReadInt32();
            accelerationF = from_.ReadInt32();
            boostChangeForceF = from_.ReadInt32();
            defenseF = from_.ReadInt32();
            flexibilityF = from_.ReadInt32();
            finalMaxSpeedF = from_.ReadInt32();
            finalAccelerationF = from_.ReadInt32();
            finalBoostChangeForceF = from_.ReadInt32();
            finalDefenseF = from_.ReadInt32();
            finalFlexibilityF = from_.ReadInt32();
            // Logs the filled instance the same way the BinaryReader overload does, and only after
            // every field has been assigned.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
    }
}
