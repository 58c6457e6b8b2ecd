/*
 * Extends java.sql.ResultSet with getters and updaters for Oracle types, each offered twice: once
 * keyed by an int and once by a string, matching the column-index and column-label overloads of
 * java.sql.ResultSet. Every member records java.sql.SQLException through ThrowsAttribute, which C#
 * does not enforce. Every getter except getCursor returns an oracle.sql type. Updaters return void
 * and mostly take the same type their matching getter returns, while updateArray, updateBlob,
 * updateClob and updateRef take java.sql interface types instead.
 */
namespace oracle.jdbc {
    
    
    [IKVM.Attributes.ImplementsAttribute(new string[] {
        "java.sql.ResultSet"})]
    public interface OracleResultSet : java.sql.ResultSet, java.sql.Wrapper, java.lang.AutoCloseable {
        // getOracleObject returns the general oracle.sql.Datum, while the getters below return
        // specific oracle.sql types. The string overloads of getOracleObject and getSTRUCT are
        // declared further down, apart from their int forms.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.Datum getOracleObject(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.STRUCT getSTRUCT(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.ARRAY getARRAY(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.ARRAY getARRAY(string str);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.BFILE getBFILE(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.BFILE getBFILE(string str);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.BLOB getBLOB(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.BLOB getBLOB(string str);
        // getBfile differs from getBFILE only in letter case and returns the same oracle.sql.BFILE
        // type; updateBfile and updateBFILE pair the same way.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.BFILE getBfile(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.BFILE getBfile(string str);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.CHAR getCHAR(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.CHAR getCHAR(string str);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.CLOB getCLOB(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.CLOB getCLOB(string str);
        // Returns a java.sql.ResultSet, the only getter in this interface whose result is not an
        // oracle.sql type.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        java.sql.ResultSet getCursor(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        java.sql.ResultSet getCursor(string str);
        // Obsolete, so C# call sites get a warning. Like getORAData it takes a factory besides the
        // key, and it returns the CustomDatum interface type.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        [System.Obsolete()]
        oracle.sql.CustomDatum getCustomDatum(int i, oracle.sql.CustomDatumFactory cdf);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        [System.Obsolete()]
        oracle.sql.CustomDatum getCustomDatum(string str, oracle.sql.CustomDatumFactory cdf);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.DATE getDATE(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.DATE getDATE(string str);
        // Returns oracle.sql.INTERVALYM, which has no updater in this interface.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.INTERVALYM getINTERVALYM(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.INTERVALYM getINTERVALYM(string str);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.NUMBER getNUMBER(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.NUMBER getNUMBER(string str);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.OPAQUE getOPAQUE(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.OPAQUE getOPAQUE(string str);
        // Takes an ORADataFactory along with the int or string key and returns the ORAData
        // interface rather than a concrete class.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.ORAData getORAData(int i, oracle.sql.ORADataFactory oradf);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.ORAData getORAData(string str, oracle.sql.ORADataFactory oradf);
        // String overload of getOracleObject; its int form is the first member of the interface.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.Datum getOracleObject(string str);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.RAW getRAW(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.RAW getRAW(string str);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.REF getREF(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.REF getREF(string str);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.ROWID getROWID(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.ROWID getROWID(string str);
        // String overload of getSTRUCT; its int form is declared near the top.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.STRUCT getSTRUCT(string str);
        // The three timestamp getters, each with int and string overloads, differ only in return
        // type: TIMESTAMP, TIMESTAMPLTZ and TIMESTAMPTZ.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.TIMESTAMP getTIMESTAMP(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.TIMESTAMP getTIMESTAMP(string str);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.TIMESTAMPLTZ getTIMESTAMPLTZ(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.TIMESTAMPLTZ getTIMESTAMPLTZ(string str);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.TIMESTAMPTZ getTIMESTAMPTZ(int i);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        oracle.sql.TIMESTAMPTZ getTIMESTAMPTZ(string str);
        // The update members start here. Each takes an int or string key followed by the new value
        // and returns void.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateARRAY(int i, oracle.sql.ARRAY array);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateARRAY(string str, oracle.sql.ARRAY array);
        // updateArray, updateBlob, updateClob and updateRef have the same signatures as the
        // java.sql.ResultSet methods of those names, so one public method on an implementing class
        // satisfies both interfaces.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateArray(int i, java.sql.Array a);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateArray(string str, java.sql.Array a);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateBFILE(int i, oracle.sql.BFILE bfile);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateBFILE(string str, oracle.sql.BFILE bfile);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateBLOB(int i, oracle.sql.BLOB blob);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateBLOB(string str, oracle.sql.BLOB blob);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateBfile(int i, oracle.sql.BFILE bfile);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateBfile(string str, oracle.sql.BFILE bfile);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateBlob(int i, java.sql.Blob b);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateBlob(string str, java.sql.Blob b);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateCHAR(int i, oracle.sql.CHAR @char);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateCHAR(string str, oracle.sql.CHAR @char);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateCLOB(int i, oracle.sql.CLOB clob);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateCLOB(string str, oracle.sql.CLOB clob);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateClob(int i, java.sql.Clob c);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateClob(string str, java.sql.Clob c);
        // Obsolete like getCustomDatum, so C# call sites get a warning.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        [System.Obsolete()]
        void updateCustomDatum(int i, oracle.sql.CustomDatum cd);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        [System.Obsolete()]
        void updateCustomDatum(string str, oracle.sql.CustomDatum cd);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateDATE(int i, oracle.sql.DATE date);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateDATE(string str, oracle.sql.DATE date);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateNUMBER(int i, oracle.sql.NUMBER number);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateNUMBER(string str, oracle.sql.NUMBER number);
        // Takes the ORAData interface, so any object implementing it can be passed, and no factory
        // appears on this side.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateORAData(int i, oracle.sql.ORAData orad);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateORAData(string str, oracle.sql.ORAData orad);
        // Takes the general oracle.sql.Datum, the same type getOracleObject returns.
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateOracleObject(int i, oracle.sql.Datum d);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateOracleObject(string str, oracle.sql.Datum d);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateRAW(int i, oracle.sql.RAW raw);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateRAW(string str, oracle.sql.RAW raw);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateREF(int i, oracle.sql.REF @ref);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateREF(string str, oracle.sql.REF @ref);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateROWID(int i, oracle.sql.ROWID rowid);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateROWID(string str, oracle.sql.ROWID rowid);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateRef(int i, java.sql.Ref r);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateRef(string str, java.sql.Ref r);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateSTRUCT(int i, oracle.sql.STRUCT @struct);
        [IKVM.Attributes.ThrowsAttribute(new string[] {
            "java.sql.SQLException"})]
        void updateSTRUCT(string str, oracle.sql.STRUCT @struct);
    }
}
