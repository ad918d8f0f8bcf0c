namespace RenverioPapNeu
{
    public class Pap12
    {

        #region Eingabe
        /// <summary>
        /// Amounts such as re4, vbez, lzzfreib and the annual j-prefixed values arrive in cents;
        /// mre4jl and mosonst divide by 100 to work in euros.
        /// </summary>
        private long af;
        private long ajahr;
        private long alter1;
        private long entsch;
        /// <summary>
        /// Factor applied to the annual tax (lstjahr, jbmg) and to sts and stv; mre4jl replaces it
        /// with 1 when af is 0.
        /// </summary>
        private double f;
        private long jfreib;
        private long jhinzu;
        private long jre4;
        private long jre4ent;
        private long jvbez;
        private long krv;
        /// <summary>
        /// Selects the period for mre4jl's annualisation and upanteil's apportionment. msonst sets
        /// it to 1, so only upanteil calls made before msonst use the caller's period.
        /// </summary>
        private long lzz;
        private long lzzfreib;
        private long lzzhinzu;
        private long pkpv;
        private long pkv;
        private long pvs;
        private long pvz;
        private long r;
        private long re4;
        private long sonstb;
        private long sonstent;
        private long sterbe;
        /// <summary>
        /// Drives mztabfb's switch and chooses uptab10 (below 5) or mst5_6 (5 and up) in upmlst.
        /// Values of 6 or more clear fvbz and fvbzso, and with pkv above 0, class 6 gets a vsp3 of
        /// 0.
        /// </summary>
        private long stkl;
        private long vbez;
        private long vbezm;
        private long vbezs;
        private long vbs;
        private long vjahr;
        private long vkapa;
        private long vmt;
        private double zkf;
        /// <summary>
        /// Months of pension used by mre4 when lzz is 1; msonst replaces 0 with 12 before its
        /// passes.
        /// </summary>
        private long zmvb;
        #endregion

        #region Ausgabe
        /// <summary>
        /// Every output is in cents. lstlzz, solzlzz, bk and vkvlzz come from upanteil on cent
        /// amounts; sts, solzs, bks, stv, solzv, bkv and vkvsonst derive from st*100 or from vkv.
        /// </summary>
        private long bk;
        private long bks;
        private long bkv;
        private long lstlzz;
        private long solzlzz;
        private long solzs;
        private long solzv;
        private long sts;
        private long stv;
        private long vkvlzz;
        private long vkvsonst;
        #endregion

        #region Eigene Deklaration
        private double alte;
        private long anp;
        private long anteil1;
        private double bmg;
        private long diff;
        private long efa;
        private double fvb;
        private double fvbso;
        private long fvbz;
        private long fvbzso;
        private long hbalte;
        private long hfvb;
        private double hfvbz;
        private double hfvbzso;
        /// <summary>
        /// 2 only for class 3. upmlst divides zve by it, uptab10 multiplies the tax back by it, and
        /// msolz scales the threshold by it.
        /// </summary>
        private long hoch;
        /// <summary>
        /// j indexes tab1 to tab3 and k indexes tab4 and tab5; both always land in 1 to 36.
        /// </summary>
        private long j;
        private long jbmg;
        private double jlfreib;
        private double jlhinzu;
        /// <summary>
        /// Cents amount handed to upanteil, which writes anteil1; each caller sets it just before
        /// the call.
        /// </summary>
        private long jw;
        private long k;
        /// <summary>
        /// 0 for normal passes. 2 makes mre4abz subtract entsch from zre4vp. 1 switches mlstjahr to
        /// spreading vmt and vkapa by one fifth.
        /// </summary>
        private long kennvmt;
        private long kfb;
        private double kvsatzag;
        private double kvsatzan;
        private long kztab;
        private long lstjahr;
        private long lst1;
        private long lst2;
        private long lst3;
        private long lstoso;
        private long lstso;
        private long mist;
        private double pvsatzag;
        private double pvsatzan;
        private double rw;
        private long sap;
        private long solzfrei;
        private double solzj;
        private double solzmin;
        /// <summary>
        /// Annual tax in whole euros, overwritten by every uptab10 call, so callers copy it (st1,
        /// st2, stovmt, vergl, lstoso) before the next call.
        /// </summary>
        private long st;
        private long st1;
        private long st2;
        private long stovmt;
        private long vbezb;
        private long vbezbso;
        private long vergl;
        private double vhb;
        private long vkv;
        private double vsp;
        private double vspn;
        private double vsp1;
        private double vsp2;
        private double vsp3;
        private double x;
        private double y;
        private double zre4;
        private double zre4j;
        private double zre4vp;
        private double ztabfb;
        private double zvbez;
        private double zvbezj;
        private double zve;
        private long zx;
        private long zzx;

        #endregion

        /// <summary>
        /// Copies every input into instance fields, zeroes the double working fields, runs lst2012
        /// and narrows each long result to int for the out parameters. All intermediate state lives
        /// in fields, so each call overwrites what the previous call left in the inputs. The int
        /// casts wrap in an unchecked context if a cents value exceeds the int range.
        /// </summary>
        public void calc_lohnsteuer_2012(
            long _af,
            long _ajahr,
            long _alter1,
            long _entsch,
            double _f,
            long _jfreib,
            long _jhinzu,
            long _jre4,
            long _jre4ent,
            long _jvbez,
            long _krv,
            long _lzz,
            long _lzzfreib,
            long _lzzhinzu,
            long _pkpv,
            long _pkv,
            long _pvs,
            long _pvz,
            long _r,
            long _re4,
            long _sonstb,
            long _sonstent,
            long _sterbe,
            long _stkl,
            long _vbez,
            long _vbezm,
            long _vbezs,
            long _vbs,
            long _vjahr,
            long _vkapa,
            long _vmt,
            double _zkf,
            long _zmvb,
            out int _bk,
            out int _bks,
            out int _bkv,
            out int _lstlzz,
            out int _solzlzz,
            out int _solzs,
            out int _solzv,
            out int _sts,
            out int _stv,
            out int _vkvlzz,
            out int _vkvsonst
            )
        {
            af = _af;
            ajahr = _ajahr;
            alter1 = _alter1;
            entsch = _entsch;
            f = _f;
            jfreib = _jfreib;
            jhinzu = _jhinzu;
            jre4 = _jre4;
            jre4ent = _jre4ent;
            jvbez = _jvbez;
            krv = _krv;
            lzz = _lzz;
            lzzfreib = _lzzfreib;
            lzzhinzu = _lzzhinzu;
            pkpv = _pkpv;
            pkv = _pkv;
            pvs = _pvs;
            pvz = _pvz;
            r = _r;
            re4 = _re4;
            sonstb = _sonstb;
            sonstent = _sonstent;
            sterbe = _sterbe;
            stkl = _stkl;
            vbez = _vbez;
            vbezm = _vbezm;
            vbezs = _vbezs;
            vbs = _vbs;
            vjahr = _vjahr;
            vkapa = _vkapa;
            vmt = _vmt;
            zkf = _zkf;
            zmvb = _zmvb;
            //alle anderen Variablen auf 0 setzen.
            alte = 0;
            bmg = 0;
            fvb = 0;
            fvbso = 0;
            hfvbz = 0;
            hfvbzso = 0;
            jlfreib = 0;
            jlhinzu = 0;
            solzj = 0;
            solzmin = 0;
            vhb = 0;
            vsp = 0;
            vspn = 0;
            vsp1 = 0;
            vsp2 = 0;
            x = 0;
            y = 0;
            zre4 = 0;
            zre4j = 0;
            zre4vp = 0;
            ztabfb = 0;
            zvbez = 0;
            zvbezj = 0;
            zve = 0;
            // lst2012 fills the output fields, so they are read only after it returns.
            lst2012();
            _bkv = (int)bkv;
            _lstlzz = (int)lstlzz;
            _solzlzz = (int)solzlzz;
            _bk = (int)bk;
            _sts = (int)sts;
            _solzs = (int)solzs;
            _bks = (int)bks;
            _solzv = (int)solzv;
            _stv = (int)stv;
            _vkvlzz = (int)vkvlzz;
            _vkvsonst = (int)vkvsonst;
        }



        #region Unterprogramme

        private void lst2012()
        {
            // mre4jl must run first because it annualises the period amounts into euros that every
            // later step reads.
            mre4jl();
            // A previous call on this instance can leave vbezbso at sterbe+vkapa and kennvmt at 1.
            // They must be 0 here, because mre4 folds vbezbso into fvbso and mre4abz acts on
            // kennvmt.
            vbezbso = 0;
            kennvmt = 0;
            mre4();
            mre4abz();
            mztabfb();
            mlstjahr();
            // For example, st 5625 with f 0.9 gives 5062.5, truncated to 5062.
            lstjahr = (long)(st * f);
            jw = lstjahr * 100;
            // uplstlzz and upvkvlzz need lzz still at the caller's value and vsp2/vsp3 from the
            // mlstjahr just run. They must therefore stay before msonst, which sets lzz to 1.
            uplstlzz();
            upvkvlzz();
            // kfb joins ztabfb only for this second pass, so jbmg (the base for msolz and bk)
            // reflects the child amount while lstjahr does not. Re-running mre4abz also restores
            // zre4vp, which upevp capped.
            if (zkf > 0)
            {
                ztabfb = ztabfb + kfb;
                mre4abz();
                mlstjahr();
                jbmg = (long)(st * f);
            }
            else
            {
                jbmg = lstjahr;
            }
            // msonst must precede mvmt: it sets lstso, which mvmt reuses as its baseline instead
            // of running mosonst again.
            msolz();
            msonst();
            mvmt();
        }

        private void mre4jl()
        {
            long x = lzz;
            // Turns period cents into annual euros: 1 keeps amounts as they are, 2 multiplies by
            // 12, 3 by 360/7 and 4 by 360. For example, lzz 3 with re4 70000 gives 70000*360/7/100
            // = 36000.
            switch (x)
            {
                case 1:
                    zre4j = re4 / 100.0;
                    zvbezj = vbez / 100.0;
                    jlfreib = lzzfreib / 100.0;
                    jlhinzu = lzzhinzu / 100.0;
                    break;
                case 2:
                    zre4j = (re4 * 12) / 100.0;
                    zvbezj = (vbez * 12) / 100.0;
                    jlfreib = (lzzfreib * 12) / 100.0;
                    jlhinzu = (lzzhinzu * 12) / 100.0;
                    break;
                case 3:
                    zre4j = re4 * 360 / 7.0 / 100;
                    zvbezj = vbez * 360 / 7.0 / 100;
                    jlfreib = lzzfreib * 360 / 7.0 / 100;
                    jlhinzu = lzzhinzu * 360 / 7.0 / 100;
                    break;
                case 4:
                    zre4j = (re4 * 360) / 100.0;
                    zvbezj = (vbez * 360) / 100.0;
                    jlfreib = (lzzfreib * 360) / 100.0;
                    jlhinzu = (lzzhinzu * 360) / 100.0;
                    break;
            }
            if (af == 0)
            {
                f = 1;
            }
        }

        private void mre4()
        {
            // With no annual pension, all four pension allowances are zero and only mre4alte has
            // work to do.
            if (zvbezj == 0)
            {
                fvbz = 0;
                fvb = 0;
                fvbzso = 0;
                fvbso = 0;
            }
            else
            {
                // Values below 2006 give row 1, values up to 2039 give vjahr-2004, and later ones
                // give row 36, where all three tables hold 0. For example, 2010 gives row 6: tab1
                // 0.32, tab2 2400, tab3 720.
                if (vjahr < 2006)
                {
                    j = 1;
                }
                else if (vjahr < 2040)
                {
                    j = vjahr - 2004;
                }
                else
                {
                    j = 36;
                }
                //Freibetrag für Versorgungsbezüge
                if (lzz == 1)
                {
                    // With lzz 1, the base is zmvb monthly amounts plus vbezs, and both caps are
                    // scaled by zmvb/12.
                    vbezb = vbezm * zmvb + vbezs;
                    hfvb = (tab2[j] / 12) * zmvb;
                    fvbz = (long)System.Math.Ceiling((double)(tab3[j] / 12) * zmvb);
                }
                else
                {
                    // Otherwise the base is twelve monthly amounts plus vbezs, and the full table
                    // caps apply.
                    vbezb = vbezm * 12 + vbezs;
                    hfvb = tab2[j];
                    fvbz = tab3[j];
                }
                // Allowance as a percentage of the pension: vbezb is in cents, so 100000 cents at
                // 0.4 gives floor(100000*0.4*100)/10000 = 400 euros.
                fvb = System.Math.Ceiling(System.Math.Floor(vbezb * tab1[j] * 100.0)) / 10000;
                if (fvb > hfvb)
                {
                    fvb = hfvb;
                }

                    // fvbso extends fvb by the same rate on vbezbso, capped by the full tab2 row.
                    // fvbzso adds vbezbso in euros to fvbz and is held below what remains of
                    // vbezb+vbezbso and below tab3. mre4sonst swaps both in for fvb and fvbz.
                    fvbso = fvb + System.Math.Ceiling(System.Math.Floor(vbezbso * tab1[j] * 100.0)) / 10000;
                    if (fvbso > tab2[j])
                    {
                        fvbso = tab2[j];
                    }
                    hfvbzso = (vbezb + vbezbso) / 100 - fvbso;
                    fvbzso = (long)System.Math.Ceiling((double)(fvbz + vbezbso / 100));
                    if (fvbzso > hfvbzso)
                        fvbzso = (long)System.Math.Ceiling(hfvbzso);
                    if (fvbzso > tab3[j])
                        fvbzso = tab3[j];
                    // fvbz is held to at most the ceiling of the pension left after fvb.
                    hfvbz = vbezb / 100 - fvb;
                    if (fvbz > hfvbz)
                        fvbz = (long)System.Math.Ceiling(hfvbz);
            }
            mre4alte();
        }

        private void mre4alte()
        {
            if (alter1 == 0)
            {
                alte = 0;
            }
            else
            {
                // k maps ajahr the same way j maps vjahr. For example, k 6 with bmg 10000 gives
                // ceil(10000*0.32) = 3200, then the tab5[6] cap reduces it to 1520.
                if (ajahr < 2006)
                {
                    k = 1;
                }
                else if (ajahr < 2040)
                {
                    k = ajahr - 2004;
                }
                else
                {
                    k = 36;
                }
                bmg = zre4j - zvbezj;
                alte = System.Math.Ceiling(bmg * tab4[k]);
                hbalte = tab5[k];
                if (alte > hbalte)
                    alte = hbalte;
            }
        }

        private void mre4abz()
        {
            // Each term is truncated to whole euros before combining. For example, zre4j 30000.9,
            // fvb 0, alte 1520.4 and jlfreib 0.7 give 30000-0-1520-0 = 28480. A negative result is
            // clamped to 0.
            zre4 = (long)zre4j - (long)fvb - (long)alte - (long)jlfreib + (long)jlhinzu;
            if (zre4 < 0)
                zre4= 0;
            // Restarting from zre4j on each call undoes the caps that upevp and mvsp wrote into
            // zre4vp.
            zre4vp = zre4j;
            if (kennvmt == 2)
            {
                zre4vp -= (entsch / 100);
            }
            zvbez = zvbezj - fvb;
            if (zvbez < 0)
                zvbez = 0;
        }

        private void mztabfb()
        {
            anp = 0;
            // fvbz cannot exceed the remaining pension zvbez.
            if (zvbez >= 0 && zvbez < fvbz)
                fvbz = (long)System.Math.Floor(zvbez);
            //Arbeitnehmer-Pauschbetrag
            if (stkl < 6)
            {
                // The pension part of anp is the pension left after fvbz, up to 102. For example,
                // zvbez 80 and fvbz 0 give 80.
                if (zvbez > 0)
                {
                    if (zvbez - fvbz < 102)
                    {
                        anp = (long)System.Math.Ceiling(zvbez - fvbz);
                    }
                    else
                        anp = 102;
                }
            }
            else
            {
                fvbz = 0;
                fvbzso = 0;
            }
            if (stkl < 6)
            {
                // The wage excess over zvbez is added, up to 1000. For example, zre4 500 and zvbez
                // 80 add 420, so anp is 500.
                if (zre4 > zvbez)
                {
                    if (zre4 - zvbez < 1000)
                    {
                        anp = (long)System.Math.Ceiling(anp + zre4 - zvbez);
                    }
                    else
                        anp = anp + 1000;
                }
            }
            kztab = 1;
            efa = 0;
            sap = 0;
            // kfb takes zkf in tenths: zkf 1.5 gives 15*7008/10 = 10512 for classes 1–3 and
            // 15*3504/10 = 5256 for class 4. Classes outside 1–5 leave sap and efa at 0.
            switch (stkl)
            {
                case 1:
                    sap = 36;
                    kfb = (long)(10 * zkf) * 7008 / 10;
                    break;
                case 2:
                    // efa is only set for class II; it is 0 when stkl is something
                    // else.
                    efa = 1308;
                    sap = 36;
                    kfb = (long)(10 * zkf) * 7008 / 10;
                    break;
                case 3:
                    kztab = 2;
                    sap = 36;
                    kfb = (long)(10 * zkf) * 7008 / 10;
                    break;
                case 4:
                    sap = 36;
                    kfb = (long)(10 * zkf) * 3504 / 10;
                    break;
                case 5:
                    sap = 36;
                    kfb = 0;
                    break;
                default:
                    kfb = 0;
                    break;
            }
            ztabfb = (double)efa + anp + sap + fvbz;
            //kfb ist ja jetzt in c# schon im Programm enthalten also nicht mit einrechnen
        }

        private void mlstjahr()
        {
            // upevp runs first so vsp matches the current zre4vp.
            upevp();
            if (kennvmt != 1)
            {
                zve = zre4 - ztabfb - vsp;
                upmlst();
                return;
            }
            // vmt and vkapa are taken out in whole euros; the tax on them is then found by adding
            // one fifth back and multiplying the tax difference by five.
            zve = zre4 - ztabfb - vsp - vmt / 100 - vkapa / 100;
            if (zve < 0)
            {
                // When the rest is negative, one fifth of the whole amount is taxed and the result
                // is multiplied by five.
                zve = ((double)(zve + vmt / 100 + vkapa / 100)) / 5;
                upmlst();
                st = st * 5;
            }
            else
            {
                upmlst();
                stovmt = st;
                zve = zve + (double)((vmt + vkapa) / 500);
                upmlst();
                // For example, st 4000 without the fifth and 4300 with it gives 5*300+4000 = 5500.
                st = (long)((double)(st - stovmt) * 5 + stovmt);
            }
        }

        private void upvkvlzz()
        {
            upvkv();
            jw = vkv;
            upanteil();
            vkvlzz = anteil1;
        }

        private void upvkv()
        {
            // The larger of vsp2 and vsp3, in cents, taken from the latest upevp/mvsp run, so
            // mlstjahr must have run before this.
            if (pkv > 0)
            {
                if (vsp2 > vsp3)
                {
                    vkv = (long)((double)vsp2 * 100);
                }
                else
                {
                    vkv = (long)((double)vsp3 * 100);
                }
            }
            else
            {
                vkv = 0;
            }
        }

        private void uplstlzz()
        {
            jw = lstjahr * 100;
            upanteil();
            lstlzz = anteil1;
        }

        private void upmlst()
        {
            // Bases under 1 euro are taxed as 0. Otherwise x is the whole-euro share of zve per
            // kztab; for example, kztab 2 and zve 40001.5 give x 20000.
            if (zve < 1)
            {
                zve = 0;
                x = 0;
            }
            else
                x = System.Math.Floor(zve / kztab);

            if (stkl < 5)
            {
                uptab10();
            }
            else
            {
                mst5_6();
            }
        }

        private void upevp()
        {
            //Vorsorgepauschale - Rentenversicherungsanteil
            if (krv > 1)
            {
                vsp1 = 0;
            }
            else
            {
                if (krv == 0)
                {
                    if ((double)zre4vp > 67200)
                    {
                        zre4vp = 67200;
                    }
                }
                else if ((double)zre4vp > 57600)
                {
                    zre4vp = 57600;
                }
                // 0.48 times 0.098 makes vsp1 4.704% of the capped value.
                vsp1 = 0.48 * zre4vp;
                vsp1 = (double)((double)vsp1 * 0.098);
            }
            // 12% of zre4vp, capped at 3000 for class 3 and at 1900 otherwise.
            vsp2 = 0.12 * zre4vp;
            if (stkl == 3)
            {
                vhb = 3000;
            }
            else
            {
                vhb = 1900;
            }
            if (vsp2 > vhb)
            {
                vsp2 = vhb;
            }
            // vspn is fixed before mvsp caps zre4vp at 45900. For example, zre4vp 30000 with krv,
            // pkv, pvs and pvz all 0 gives vsp1 1411.2, vsp2 1900 and vspn 3312; mvsp then gives
            // ceil(2662.5+1411.2) = 4074, which wins.
            vspn = System.Math.Ceiling(vsp1 + vsp2);
            mvsp();
            if (vspn > vsp)
            {
                vsp = vspn;
            }
        }

        private void mvsp()
        {
            if (zre4vp > 45900)
            {
                zre4vp = 45900;
            }
            // With pkv above 0, vsp3 is pkpv*12 in euros; class 6 gets 0. pkv 2 subtracts the
            // employer rates times zre4vp, floored at 0.
            if (pkv > 0)
            {
                if (stkl == 6)
                {
                    vsp3 = 0;
                }
                else
                {
                    vsp3 = (pkpv * 12) / 100;
                    if (pkv == 2)
                    {
                        //7% KV - AG-Anteil (halber durchschnittlicher Zusatzbeitrag)
                        kvsatzag = 7.0 / 100;
                        if (pvs == 1)
                        {
                            pvsatzag = 0.475 / 100;
                        }
                        else
                        {
                            pvsatzag = 0.975 / 100;
                        }

                        vsp3 = vsp3 - (zre4vp * (kvsatzag + pvsatzag));
                        if (vsp3 < 0)
                        {
                            vsp3 = 0;
                        }
                    }
                }
            }
            else
            {
                // Otherwise the rate is 7.9%, plus 0.975% or 1.475% when pvs is 1, plus 0.25% when
                // pvz is 1.
                kvsatzan = 7.9 / 100;
                if (pvs == 1)
                {
                    pvsatzan = 1.475 / 100;
                }
                else
                {
                    pvsatzan = 0.975 / 100;
                }
                if (pvz == 1)
                {
                    pvsatzan = pvsatzan + 0.25 / 100;
                }
                vsp3 = zre4vp * (kvsatzan + pvsatzan);
            }
            vsp = System.Math.Ceiling(vsp3 + vsp1);
        }

        private void mst5_6()
        {
            //ZZX = INT(X)
            zzx = (long)x;
            // Above 26441, the tax is up5_6 at 26441 plus 42% of the excess. Beyond 200584, it is
            // a fixed addition plus 45% of the excess over 200584.
            if (zzx > 26441)
            {
                zx = 26441;
                up5_6();
                if (zzx > 200584)
                {
                    st = (long)(st + 73140.06);
                    st = (long)System.Math.Floor(st + ((double)(zzx - 200584) * 45 / 100));
                }
                else
                    st = (long)System.Math.Floor(st + ((double)(zzx - 26441) * 42 / 100));
            }
            else
            {
                // At or below 26441, the tax is up5_6 at zzx. Above 9429, it becomes the smaller
                // of that and the tax at 9429 plus 42% of the excess.
                zx = zzx;
                up5_6();
                if(zzx > 9429)
                {
                vergl = st;
                zx = 9429;
                up5_6();
                    hoch = (long)System.Math.Floor(st + ((double)(zzx - 9429) * 42 / 100));
                    if (hoch < vergl)
                    {
                        st = hoch;
                    }
                    else
                    {
                        st = vergl;
                    }
                }
            }
        }

        private void up5_6()
        {
            // Returns twice the difference between the table tax at 1.25·zx and at 0.75·zx, but at
            // least 14% of zx. kztab is 1 here, since only class 3 sets 2. For example, zx 10000
            // gives 813 and 0, so diff is 1626, which beats mist 1400.
            x = zx * 1.25;
            uptab10();
            st1 = st;
            x = zx * 0.75;
            uptab10();
            st2 = st;
            diff = (st1 - st2) * 2;
            mist = (long)System.Math.Floor(zx * 0.14);
            if (mist > diff)
            {
                st = mist;
            }
            else
            {
                st = diff;
            }
        }

        private void msolz()
        {
            // For example, jbmg 1000 with kztab 1: 5.5% gives 55, while 20% of the 28 above the
            // threshold gives 5.6. The smaller wins, so jw is 560.
            solzfrei = 972 * kztab;
            if (jbmg > solzfrei)
            {
                solzj = System.Math.Floor(jbmg * 5.5) / 100;
                solzmin = (jbmg - solzfrei) * 20.0 / 100;
                if (solzmin < solzj)
                {
                    solzj = solzmin;
                }
                jw = (long)(solzj * 100);
                upanteil();
                solzlzz = anteil1;
            }
            else
            {
                solzlzz = 0;
            }
            // When r is above 0, bk is jbmg in cents apportioned to the period.
            if (r > 0)
            {
                jw = jbmg * 100;
                upanteil();
                bk = anteil1;
            }
            else
            {
                bk = 0;
            }
        }

        private void upanteil()
        {
            // For example, lzz 2 with jw 120000 gives 120000*100/12 = 1000000, then /100 = 10000.
            // Case 3 scales by 7/360 and case 4 by 1/360. Any other lzz leaves anteil1 at its
            // previous value.
            switch (lzz)
            {
                case 1:
                    anteil1 = jw;
                    break;
                case 2:
                    anteil1 = (long)System.Math.Floor((double)(System.Math.Round((double)(jw * 100 / 12)) / 100));
                    break;
                case 3:
                    anteil1 = (long)System.Math.Floor((double)(System.Math.Round((double)(jw * 700 / 360)) / 100));
                    break;
                case 4:
                    anteil1 = (long)System.Math.Floor((double)(System.Math.Round((double)(jw * 100 / 360)) / 100));
                    break;
            }
        }

        private void msonst()
        {
            lzz = 1; //Sonstiges und uebrige immer als Jahreslohnsteuer darstellen.
            // 0 becomes 12 so mre4's lzz-1 branch counts a full year of months.
            if(zmvb == 0)
            {
                zmvb = 12;
            }
            // lstso 0 makes mvmt compute its own baseline.
            if (sonstb == 0)
            {
                vkvsonst = 0;
                lstso = 0;
                sts = 0;
                solzs = 0;
                bks = 0;
            }
            else
            {
                // mosonst gives the baseline tax lstoso and the first vkv. The recomputation adds
                // sonstb and vbs, with sterbe as vbezbso. For example, lstoso 500000 and lstso
                // 560000 with f 1 give sts 60000 and solzs 3300.
                mosonst();
                upvkv();
                vkvsonst = vkv;
                zre4j = (jre4 + sonstb) / 100;
                zvbezj = (jvbez + vbs) / 100;
                vbezbso = sterbe;
                mre4sonst();
                mlstjahr();
                upvkv();
                vkvsonst = vkv - vkvsonst;
                lstso = st * 100;
                sts = (long)((lstso - lstoso) * f);
                if (sts < 0)
                {
                    sts = 0;
                }
                solzs = (long)System.Math.Floor(sts * 5.5) / 100;
                if (r > 0)
                {
                    bks = sts;
                }
                else
                {
                    bks = 0;
                }
            }
        }

        private void mvmt()
        {
            if (vkapa < 0)
            {
                vkapa = 0;
            }
            if (vmt + vkapa > 0)
            {
                // The baseline lst1 is the tax including other payments when msonst computed it,
                // else mosonst's tax without them.
                if (lstso == 0)
                {
                    mosonst();
                    lst1 = lstoso;
                }
                else
                {
                    lst1 = lstso;
                }
                // This pass puts everything into the annual wage; kennvmt 2 taxes it in full,
                // giving lst3.
                vbezbso = sterbe + vkapa;
                zre4j = (jre4 + sonstb + vmt + vkapa) / 100;
                zvbezj = (jvbez + vbs + vkapa) / 100;
                kennvmt = 2;
                mre4sonst();
                mlstjahr();
                lst3 = st * 100;
                // Re-running mre4abz resets zre4vp, which the fifth-rule pass reduces by the
                // compensation amounts.
                mre4abz();
                zre4vp = zre4vp - (jre4ent / 100) - (sonstent / 100);
                // The one-fifth pass gives lst2. stv is the smaller increase over lst1. For
                // example, lst1 500000, lst2 580000 and lst3 600000 give stv 80000 and solzv 4400.
                kennvmt = 1;
                mlstjahr();
                lst2 = st * 100;
                stv = lst2 - lst1;
                lst3 = lst3 - lst1;
                if (lst3 < stv)
                {
                    stv = lst3;
                }
                if (stv < 0)
                {
                    stv = 0;
                }
                else
                    stv = (long)System.Math.Floor((double)(stv * f));
                solzv = (long)System.Math.Floor((double)(stv * 5.5)) / 100;
                if (r > 0)
                {
                    bkv = stv;
                }
                else
                {
                    bkv = 0;
                }
            }
            else
            {
                stv = 0;
                solzv = 0;
                bkv = 0;
            }
        }

        private void mosonst()
        {
            // Recomputes the tax from the annual j-values without other payments and leaves
            // jlfreib and jlhinzu set for mre4sonst. lstoso is in cents.
            zre4j = jre4 / 100;
            zvbezj = jvbez / 100;
            jlfreib = jfreib / 100;
            jlhinzu = jhinzu / 100;
            mre4();
            mre4abz();
            zre4vp = zre4vp - (jre4ent / 100);
            mztabfb();
            mlstjahr();
            lstoso = st * 100;
        }

        private void mre4sonst()
        {
            // fvb must be swapped before mre4abz subtracts it, and fvbz before mztabfb adds it to
            // ztabfb, where it may still be lowered to zvbez.
            mre4();
            fvb = fvbso;
            mre4abz();
            zre4vp = zre4vp - (jre4ent / 100) - (sonstent / 100);
            fvbz = fvbzso;
            mztabfb();
        }

        private void uptab10()
        {
            // Piecewise on x, then scaled by kztab. For example, x 30000 gives y 1.6531, rw
            // 2775.13 and st = (long)(4587.567+1038) = 5625.
            if (x < 8005)
            {
                st = 0;
            }
            else
                if (x < 13470)
            {
                y = (x - 8004) / 10000.0;
                rw = y * 912.17;
                rw = System.Math.Floor(rw * 1000) / 1000;
                rw = rw + 1400;
                st = (long)System.Math.Floor(rw * y);
            }
            else
                    if (x < 52882)
            {
                y = (x - 13469) / 10000.0;
                rw = y * 228.74;
                rw = System.Math.Floor(rw * 1000) / 1000;
                rw = rw + 2397;
                rw *= y;
                st = (long)(rw + 1038);
            }
            else
                        if (x < 250731)
            {
                st = (long)System.Math.Floor(((double)x * 0.42) - 8172);
            }
            else
            {
                st = (long)(System.Math.Floor((double)x * 0.45) - 15694);
            }
            st = st * kztab;
        }

        /// <summary>
        /// Rounds half down: 2.5 gives 2 and 2.6 gives 3. The long cast truncates toward zero, so
        /// -2.7 gives -2.
        /// </summary>
        private long rounddown(double a)
        {
            long i = (long)a;
            if ((a - i) <= 0.5)
                return i;
            return i + 1;
        }

		/// <summary>
		/// Any positive fraction rounds up: 2.1 gives 3 and 2.0 stays 2. Negative values move
		/// toward zero.
		/// </summary>
		private long roundup(double a)
        {
            long i = (long)a;
            if ((a - i) > 0)
                return i + 1;
            return i;
        }

        private long RoundUpToWholeEuro(double a)
        {
            return roundup(a);
        }

        private long RoundDownToWholeEuro(double a)
        {
            return (long)a;
        }

        private long RoundUpToWholeCent(double p)
        {
            return (roundup(p * 100)) / 100;
        }

        private long RoundDownToWholeCent(double p)
        {
            return (rounddown(p * 100)) / 100;
        }


        #endregion


        /// <summary>
        /// Five public mutable tables. tab1 to tab3 are indexed by j and give the pension rate, the
        /// fvb cap and fvbz. tab4 and tab5 are indexed by k and give the age rate and its cap. Only
        /// rows 1 to 36 are reachable.
        /// </summary>
        public double[] tab1 = new double[]
        {
        0.4	,0.4	,0.384	,0.368	,0.352	,0.336	,0.32	,0.304	,0.288	,0.272	,0.256	,0.24	,0.224	,0.208	,0.192	,0.176	,0.16	,0.152	,0.144	,0.136	,0.128	,0.12	,0.112	,0.104	,0.096	,0.088	,0.08	,0.072	,0.064	,0.056	,0.048	,0.04	,0.032	,0.024	,0.016	,0.008	,0
        };

        public long[] tab2 = new long[]
        {
        3000	,3000	,2880	,2760	,2640	,2520	,2400	,2280	,2160	,2040	,1920	,1800	,1680	,1560	,1440	,1320	,1200	,1140	,1080	,1020	,960	,900	,840	,780	,720	,660	,600	,540	,480	,420	,360	,300	,240	,180	,120	,60	,0
        };

        public long[] tab3 = new long[]
        {
        900	,900	,864	,828	,792	,756	,720	,684	,648	,612	,576	,540	,504	,468	,432	,396	,360	,342	,324	,306	,288	,270	,252	,234	,216	,198	,180	,162	,144	,126	,108	,90	,72	,54	,36	,18	,0
        };

        public double[] tab4 = new double[]
        {
        0.4	,0.4	,0.384	,0.368	,0.352	,0.336	,0.32	,0.304	,0.288	,0.272	,0.256	,0.24	,0.224	,0.208	,0.192	,0.176	,0.16	,0.152	,0.144	,0.136	,0.128	,0.12	,0.112	,0.104	,0.096	,0.088	,0.08	,0.072	,0.064	,0.056	,0.048	,0.04	,0.032	,0.024	,0.016	,0.008	,0
        };

        public long[] tab5 = new long[]
        {
        1900	,1900	,1824	,1748	,1672	,1596	,1520	,1444	,1368	,1292	,1216	,1140	,1064	,988	,912	,836	,760	,722	,684	,646	,608	,570	,532	,494	,456	,418	,380	,342	,304	,266	,228	,190	,152	,114	,76	,38	,0
        };
    }
}
