/*
 * Detects changed files by hashing each listed file with SHA-256 and comparing the result against
 * an expected value compiled into the class, and can also write the current hash of every listed
 * file to a log. AnyFileTampered walks filesCheck, and ComputeFileHash does the hashing for both
 * it and LogAllHashes, so stored hashes and logged hashes share one text format. Each file is
 * looked for under two folder prefixes built from BZ() and Cv(), with the BZ() one tried first.
 * Both tables are static readonly and are filled once when the class is first used, before either
 * public method runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using SecureRENVOFENSystemTool;
using static Assets.ResourceKeys;

namespace App
{
    /// <summary>
    /// Holds no instance state: every member is static, and the two arrays below are the only data
    /// the methods share.
    /// </summary>
    internal class IntegrityChecker
    {
        /// <summary>
        /// Returns true as soon as one listed file that exists has a hash different from its
        /// expected value. Returns false when every present file matches, or when none is present.
        /// A file missing from both locations is skipped rather than counted as changed, so
        /// deleting a listed file does not make this return true. For each entry the BZ() location
        /// is tested before the Cv() one. An entry present in both is checked in both, and a
        /// mismatch in either ends the scan.
        /// </summary>
        public static bool AnyFileTampered()
        {
            // The logger is created once per call and is used only to report the first mismatch
            // found.
            var logger = new ActivityLogger();
            foreach (FileHashEntry fileEntry in filesCheck)
            {
                // Existence is tested on BaseDirectory plus the name, while the file hashed is
                // built from Path.GetDirectoryName(BaseDirectory), which drops the trailing
                // separator, so any change to one of these path expressions must be matched in the
                // other. The ordinal comparison is case sensitive, which matters because Base64
                // uses both letter cases. The stored hash must therefore be in exactly the
                // unpadded form ComputeFileHash returns.
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + BZ() + fileEntry.FileName) &&
                    !ComputeFileHash(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory) + BZ() +
                                   fileEntry.FileName).Equals(fileEntry.Hash, StringComparison.Ordinal))
                {
                    // Only the first changed file is reported. The entry at index 48 of the
                    // collection returned through GetEntries().Checks() is passed to Log with the file
                    // name as its argument, and the method returns without checking the remaining
                    // entries.
                    logger.Log(logger.GetEntries().Checks()[48], fileEntry.FileName);
                    return true;
                }

                // Repeats the same test for the Cv() location. It is reached only when the BZ()
                // copy is absent or matched its expected hash.
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + Cv() + fileEntry.FileName) &&
                    !ComputeFileHash(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory) +
                                   Cv() + fileEntry.FileName).Equals(fileEntry.Hash,
                        StringComparison.Ordinal))
                {
                    logger.Log(logger.GetEntries().Checks()[48], fileEntry.FileName);
                    return true;
                }
            }

            // Reached when no existing file under either prefix differed, which includes an empty
            // table or a run where no listed file exists.
            return false;
        }

        /// <summary>
        /// Returns the SHA-256 digest of the file's full contents as Base64 without padding. The
        /// 32-byte digest encodes to 44 characters: ten 3-byte groups give 40 characters, and the
        /// remaining 2 bytes give 4 characters with one '='. After trimming, every result is
        /// therefore 43 characters long. FileMode.Open throws when the file does not exist, so
        /// callers must test for existence first.
        /// </summary>
        internal static string ComputeFileHash(string path)
        {
            using (var sha256 = SHA256.Create())
            {
                // FileShare.ReadWrite lets this read handle coexist with other handles that read
                // or write the same file, so a file another process already holds open can still
                // be hashed.
                using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // The hash object and the stream are both disposed when this returns, so each
                    // call opens and closes the file on its own.
                    return Convert.ToBase64String(sha256.ComputeHash(fileStream)).TrimEnd('=');
                }
            }
        }

        /// <summary>
        /// Names whose current hashes LogAllHashes writes out. This array holds names only, and the
        /// expected values live in filesCheck. A file is logged only if it appears here, and it is
        /// checked only if it appears in filesCheck.
        /// </summary>
        private static readonly string[] ASSEMBLIES =
        {
            CW(), Cw(), CX(), Cx(), CY(), Cy(), CZ(), Cz(),
            cA(), ca(), cB(), cb(), cC(), cc(), cD(), cd(), cE(), ce(), cF(), cf(), cG(), cg(), cH(), ch(),
            cI(), ci(), cJ(), cj(), cK(), ck(), cL(), cl(), cM(), cm(), cN(), cn(), cO(), co(), cP(), cp(),
            cQ(), cq(), cR(), cr(), cS(), cs(), cT(), ct(), cU(), cu(), cV(), cv(), cW(), cw(), cX(), cx(),
            cY(), cy(), cZ(), cz(),
            DA(), Da(), DB(), Db(), DC(), Dc(), DD(), Dd(), DE(), De(), DF(), Df(), DG(), Dg(), DH(), Dh(),
            DI(), Di(), DJ(), Dj(), DK(), Dk(), DL(), Dl(), DM(), Dm(), DN(), Dn(), DO(), Do(), DP(), Dp(),
            DQ(), Dq(), DR(), Dr(), DS(), Ds(), DT(), Dt(), DU(), Du(), DV(), Dv(), DW(), Dw(), DX(), Dx(),
            DY(), Dy(), DZ(), Dz(),
            dA(), da(), dB(), db(), dC(), dc(), dD(), dd(), dE(), de(), dF(), df(), dG(), dg(), dH(), dh(),
            dI(), di(), dJ(), dj(), dK(), dk(), dL(), dl(), dM(), dm(), dN(), dn(), dO(), @do(), dP(), dp(),
            dQ(), dq(), dR(), dr(), dS(), ds(), dT(), dt(), dU(), du(), dV(), dv(), dW(), dw(), dX(), dx(),
            dY(), dy(), dZ(), dz(),
            EA(), Ea(), EB(), Eb(), EC(), Ec(), ED(), Ed(), EE(), Ee(), EF(), Ef(), EG(), Eg(), EH(), Eh(),
            EI(), Ei(), EJ(), Ej(), EK(), Ek(), EL(), El(), EM(), Em(), EN(), En(), EO(), Eo(), EP(), Ep(),
            EQ(), Eq(), ER(), Er(), ES(), Es(), ET(), Et(), EU(), Eu(), EV(), Ev(), EW(), Ew(), EX(), Ex(),
            EY(), Ey(), EZ(), Ez(),
            eA(), ea(), eB(), eb(), eC(), ec(), eD(), ed(), eE(), ee(), eF(), ef(), eG(), eg(), eH(), eh(),
            eI(), ei(), eJ(), ej(), eK(), ek(), eL(), el(), eM(), em(), eN(), en(), eO(), eo(), eP(), ep(),
            eQ(), eq(), eR(), er(), eS(), es(), eT(), et(), eU(), eu(), eV(), ev(), eW(), ew(), eX(), ex(),
            eY(), ey(), eZ(), ez(),
            FA(), Fa(), FB(), Fb(), FC(), Fc(), FD(), Fd(), FE(), Fe(), FF(), Ff(), FG()
        };

        /// <summary>
        /// Pairs each file name with its expected hash in the unpadded Base64 form returned by
        /// ComputeFileHash. AnyFileTampered checks the entries in this order and stops at the first
        /// mismatch. The names come from the same accessors as ASSEMBLIES, but only entries in this
        /// array are checked.
        /// </summary>
        private static readonly FileHashEntry[] filesCheck =
        {
            new FileHashEntry(CW(), Fg()),
            new FileHashEntry(Cw(), FH()),
            new FileHashEntry(CX(), Fh()),
            new FileHashEntry(Cx(), FI()),
            new FileHashEntry(CY(), Fi()),
            new FileHashEntry(Cy(), FJ()),
            new FileHashEntry(CZ(), Fj()),
            new FileHashEntry(Cz(), FK()),
            new FileHashEntry(cA(), Fk()),
            new FileHashEntry(ca(), FL()),
            new FileHashEntry(cB(), Fl()),
            new FileHashEntry(cb(), FM()),
            new FileHashEntry(cC(), Fm()),
            new FileHashEntry(cc(), FN()),
            new FileHashEntry(cD(), Fn()),
            new FileHashEntry(cd(), FO()),
            new FileHashEntry(cE(), Fo()),
            new FileHashEntry(ce(), FP()),
            new FileHashEntry(cF(), Fp()),
            new FileHashEntry(cf(), FQ()),
            new FileHashEntry(cG(), Fq()),
            new FileHashEntry(cg(), FR()),
            new FileHashEntry(cH(), Fr()),
            new FileHashEntry(ch(), FS()),
            new FileHashEntry(cI(), Fs()),
            new FileHashEntry(ci(), FT()),
            new FileHashEntry(cJ(), Ft()),
            new FileHashEntry(cj(), FU()),
            new FileHashEntry(cK(), Fu()),
            new FileHashEntry(ck(), FV()),
            new FileHashEntry(cL(), Fv()),
            new FileHashEntry(cl(), FW()),
            new FileHashEntry(cM(), Fw()),
            new FileHashEntry(cm(), FX()),
            new FileHashEntry(cN(), Fx()),
            new FileHashEntry(cn(), FY()),
            new FileHashEntry(cO(), Fy()),
            new FileHashEntry(co(), FZ()),
            new FileHashEntry(cP(), Fz()),
            new FileHashEntry(cp(), fA()),
            new FileHashEntry(cQ(), fa()),
            new FileHashEntry(cq(), fB()),
            new FileHashEntry(cR(), fb()),
            new FileHashEntry(cr(), fC()),
            new FileHashEntry(cS(), fc()),
            new FileHashEntry(cs(), fD()),
            new FileHashEntry(cT(), fd()),
            new FileHashEntry(ct(), fE()),
            new FileHashEntry(cU(), fe()),
            new FileHashEntry(cu(), fF()),
            new FileHashEntry(cV(), ff()),
            new FileHashEntry(cv(), fG()),
            new FileHashEntry(cw(), fg()),
            new FileHashEntry(cX(), fH()),
            new FileHashEntry(cY(), fh()),
            new FileHashEntry(cy(), fI()),
            new FileHashEntry(cZ(), fi()),
            new FileHashEntry(cz(), fJ()),
            new FileHashEntry(DA(), fj()),
            new FileHashEntry(Da(), fK()),
            new FileHashEntry(DB(), fk()),
            new FileHashEntry(Db(), fL()),
            new FileHashEntry(DC(), fl()),
            new FileHashEntry(Dc(), fM()),
            new FileHashEntry(DD(), fm()),
            new FileHashEntry(Dd(), fN()),
            new FileHashEntry(DE(), fn()),
            new FileHashEntry(De(), fO()),
            new FileHashEntry(DF(), fo()),
            new FileHashEntry(Df(), fP()),
            new FileHashEntry(DG(), fp()),
            new FileHashEntry(Dg(), fQ()),
            new FileHashEntry(DH(), fq()),
            new FileHashEntry(Dh(), fR()),
            new FileHashEntry(DI(), fr()),
            new FileHashEntry(Di(), fS()),
            new FileHashEntry(DJ(), fs()),
            new FileHashEntry(Dj(), fT()),
            new FileHashEntry(DK(), ft()),
            new FileHashEntry(Dk(), fU()),
            new FileHashEntry(DL(), fu()),
            new FileHashEntry(Dl(), fV()),
            new FileHashEntry(DM(), fv()),
            new FileHashEntry(Dm(), fW()),
            new FileHashEntry(DN(), fw()),
            new FileHashEntry(Dn(), fX()),
            new FileHashEntry(DO(), fx()),
            new FileHashEntry(Do(), fY()),
            new FileHashEntry(DP(), fy()),
            new FileHashEntry(Dp(), fZ()),
            new FileHashEntry(DQ(), fz()),
            new FileHashEntry(Dq(), GA()),
            new FileHashEntry(DR(), Ga()),
            new FileHashEntry(Dr(), GB()),
            new FileHashEntry(DS(), Gb()),
            new FileHashEntry(Ds(), GC()),
            new FileHashEntry(DT(), Gc()),
            new FileHashEntry(Dt(), GD()),
            new FileHashEntry(DU(), Gd()),
            new FileHashEntry(Du(), GE()),
            new FileHashEntry(DV(), Ge()),
            new FileHashEntry(Dv(), GF()),
            new FileHashEntry(DW(), Gf()),
            new FileHashEntry(Dw(), GG()),
            new FileHashEntry(DX(), Gg()),
            new FileHashEntry(Dx(), GH()),
            new FileHashEntry(DY(), Gh()),
            new FileHashEntry(Dy(), GI()),
            new FileHashEntry(DZ(), Gi()),
            new FileHashEntry(Dz(), GJ()),
            new FileHashEntry(dA(), Gj()),
            new FileHashEntry(da(), GK()),
            new FileHashEntry(dB(), Gk()),
            new FileHashEntry(db(), GL()),
            new FileHashEntry(dC(), Gl()),
            new FileHashEntry(dc(), GM()),
            new FileHashEntry(dD(), Gm()),
            new FileHashEntry(dd(), GN()),
            new FileHashEntry(dE(), Gn()),
            new FileHashEntry(de(), GO()),
            new FileHashEntry(dF(), Go()),
            new FileHashEntry(df(), GP()),
            new FileHashEntry(dG(), Gp()),
            new FileHashEntry(dg(), GQ()),
            new FileHashEntry(dH(), Gq()),
            new FileHashEntry(dh(), GR()),
            new FileHashEntry(dI(), Gr()),
            new FileHashEntry(di(), GS()),
            new FileHashEntry(dJ(), Gs()),
            new FileHashEntry(dj(), GT()),
            new FileHashEntry(dK(), Gt()),
            new FileHashEntry(dk(), GU()),
            new FileHashEntry(dL(), Gu()),
            new FileHashEntry(dl(), GV()),
            new FileHashEntry(dM(), Gv()),
            new FileHashEntry(dm(), GW()),
            new FileHashEntry(dN(), Gw()),
            new FileHashEntry(dn(), GX()),
            new FileHashEntry(dO(), Gx()),
            new FileHashEntry(@do(), GY()),
            new FileHashEntry(dP(), Gy()),
            new FileHashEntry(dp(), GZ()),
            new FileHashEntry(dQ(), Gz()),
            new FileHashEntry(dq(), gA()),
            new FileHashEntry(dR(), ga()),
            new FileHashEntry(dr(), gB()),
            new FileHashEntry(dS(), gb()),
            new FileHashEntry(ds(), gC()),
            new FileHashEntry(dT(), gc()),
            new FileHashEntry(dt(), gD()),
            new FileHashEntry(dU(), gd()),
            new FileHashEntry(du(), gE()),
            new FileHashEntry(dV(), ge()),
            new FileHashEntry(dv(), gF()),
            new FileHashEntry(dW(), gf()),
            new FileHashEntry(dw(), gG()),
            new FileHashEntry(dX(), gg()),
            new FileHashEntry(dx(), gH()),
            new FileHashEntry(dY(), gh()),
            new FileHashEntry(dy(), gI()),
            new FileHashEntry(dZ(), gi()),
            new FileHashEntry(dz(), gJ()),
            new FileHashEntry(EA(), gj()),
            new FileHashEntry(Ea(), gK()),
            new FileHashEntry(EB(), gk()),
            new FileHashEntry(Eb(), gL()),
            new FileHashEntry(EC(), gl()),
            new FileHashEntry(Ec(), gM()),
            new FileHashEntry(ED(), gm()),
            new FileHashEntry(Ed(), gN()),
            new FileHashEntry(EE(), gn()),
            new FileHashEntry(Ee(), gO()),
            new FileHashEntry(EF(), go()),
            new FileHashEntry(Ef(), gP()),
            new FileHashEntry(EG(), gp()),
            new FileHashEntry(Eg(), gQ()),
            new FileHashEntry(EH(), gq()),
            new FileHashEntry(Eh(), gR()),
            new FileHashEntry(EI(), gr()),
            new FileHashEntry(Ei(), gS()),
            new FileHashEntry(EJ(), gs()),
            new FileHashEntry(Ej(), gT()),
            new FileHashEntry(EK(), gt()),
            new FileHashEntry(Ek(), gU()),
            new FileHashEntry(EL(), gu()),
            new FileHashEntry(El(), gV()),
            new FileHashEntry(EM(), gv()),
            new FileHashEntry(Em(), gW()),
            new FileHashEntry(EN(), gw()),
            new FileHashEntry(En(), gX()),
            new FileHashEntry(EO(), gx()),
            new FileHashEntry(Eo(), gY()),
            new FileHashEntry(EP(), gy()),
            new FileHashEntry(Ep(), gZ()),
            new FileHashEntry(EQ(), gz()),
            new FileHashEntry(Eq(), HA()),
            new FileHashEntry(ER(), Ha()),
            new FileHashEntry(Er(), HB()),
            new FileHashEntry(ES(), Hb()),
            new FileHashEntry(Es(), HC()),
            new FileHashEntry(ET(), Hc()),
            new FileHashEntry(Et(), HD()),
            new FileHashEntry(EU(), Hd()),
            new FileHashEntry(Eu(), HE()),
            new FileHashEntry(EV(), He()),
            new FileHashEntry(Ev(), HF()),
            new FileHashEntry(EW(), Hf()),
            new FileHashEntry(Ew(), HG()),
            new FileHashEntry(EX(), Hg()),
            new FileHashEntry(Ex(), HH()),
            new FileHashEntry(EY(), Hh()),
            new FileHashEntry(Ey(), HI()),
            new FileHashEntry(EZ(), Hi()),
            new FileHashEntry(Ez(), HJ()),
            new FileHashEntry(eA(), Hj()),
            new FileHashEntry(ea(), HK()),
            new FileHashEntry(eB(), Hk()),
            new FileHashEntry(eb(), HL()),
            new FileHashEntry(eC(), Hl()),
            new FileHashEntry(ec(), HM()),
            new FileHashEntry(eD(), Hm()),
            new FileHashEntry(ed(), HN()),
            new FileHashEntry(eE(), Hn()),
            new FileHashEntry(ee(), HO()),
            new FileHashEntry(eF(), Ho()),
            new FileHashEntry(ef(), HP()),
            new FileHashEntry(eG(), Hp()),
            new FileHashEntry(eg(), HQ()),
            new FileHashEntry(eH(), Hq()),
            new FileHashEntry(eh(), HR()),
            new FileHashEntry(eI(), Hr()),
            new FileHashEntry(ei(), HS()),
            new FileHashEntry(eJ(), Hs()),
            new FileHashEntry(ej(), HT()),
            new FileHashEntry(eK(), Ht()),
            new FileHashEntry(ek(), HU()),
            new FileHashEntry(eL(), Hu()),
            new FileHashEntry(el(), HV()),
            new FileHashEntry(eM(), Hv()),
            new FileHashEntry(em(), HW()),
            new FileHashEntry(eN(), Hw()),
            new FileHashEntry(en(), HX()),
            new FileHashEntry(eO(), Hx()),
            new FileHashEntry(eo(), HY()),
            new FileHashEntry(eP(), Hy()),
            new FileHashEntry(ep(), HZ()),
            new FileHashEntry(eQ(), Hz()),
            new FileHashEntry(eq(), hA()),
            new FileHashEntry(eR(), ha()),
            new FileHashEntry(er(), hB()),
            new FileHashEntry(eS(), hb()),
            new FileHashEntry(es(), hC()),
            new FileHashEntry(eT(), hc()),
            new FileHashEntry(et(), hD()),
            new FileHashEntry(eU(), hd()),
            new FileHashEntry(eu(), hE()),
            new FileHashEntry(eV(), he()),
            new FileHashEntry(ev(), hF()),
            new FileHashEntry(eW(), hf()),
            new FileHashEntry(ew(), hG()),
            new FileHashEntry(eX(), hg()),
            new FileHashEntry(ex(), hH()),
            new FileHashEntry(eY(), hh()),
            new FileHashEntry(ey(), hI()),
            new FileHashEntry(eZ(), hi()),
            new FileHashEntry(ez(), hJ()),
            new FileHashEntry(FA(), hj()),
            new FileHashEntry(Fa(), hK()),
            new FileHashEntry(FB(), hk()),
            new FileHashEntry(Fb(), hL()),
            new FileHashEntry(FC(), hl()),
            new FileHashEntry(Fc(), hM()),
            new FileHashEntry(FD(), hm()),
            new FileHashEntry(Fd(), hN()),
            new FileHashEntry(FE(), hn()),
            new FileHashEntry(Fe(), hO()),
            new FileHashEntry(FF(), ho()),
            new FileHashEntry(Ff(), hP()),
            new FileHashEntry(FG(), hp())
        };

        /// <summary>
        /// Appends one line per name in ASSEMBLIES to a log file, each giving that file's current
        /// hash in the same form filesCheck stores. The file is looked for under the BZ() prefix
        /// first. If it is absent there, the Cv() path is hashed without an existence test. A name
        /// present in neither place therefore throws FileNotFoundException and stops the loop, and
        /// the lines already written stay in the log.
        /// </summary>
        public static void LogAllHashes()
        {
            // ToList copies the array only so that List.ForEach can be used. The output lines
            // follow the order of ASSEMBLIES.
            ASSEMBLIES.ToList().ForEach(fileName =>
            {
                var assemblyHash = File.Exists(AppDomain.CurrentDomain.BaseDirectory + BZ() + fileName)
                    ? ComputeFileHash(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory) + BZ() +
                                    fileName)
                    : ComputeFileHash(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory) +
                                    Cv() + fileName);
                // The log is opened, appended to and closed once per name, so each line is written
                // out before the next hash is computed. Repeated runs add lines to whatever the
                // file already holds, and File.AppendText creates the file when it is missing.
                using (var logFile =
                       File.AppendText(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory) + jZ()))
                {
                    // Each line is jz(), the file name, KA(), the hash and Ka(), concatenated with
                    // no separator added here.
                    logFile.WriteLine(jz() + fileName + KA() + assemblyHash +
                                      Ka());
                }
            });
        }
    }
}
