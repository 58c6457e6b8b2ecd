/*
 * City names numbered implicitly in the order listed, from Doha 0 through MarkazSawda 21, so
 * reordering or inserting a member changes every later value.
 */
namespace TalviNex
{
    public enum QIC_En_City
    {
        Doha,
        ALWakra,
        AlMesaieed,
        UmmSlalMohd,
        UmmSalalAli,
        UmmQarn,
        AlKhor,
        AlThakira,   
        RasLaffan,
        ALRuwais,
        MadinatShamal,
        ALGhuwairiya,
        RawdatRashed,
        ALNasraniya,
        AlShahhaniya,
        AlJemailiya,
        Dukhan,
        ALKhattiya,
        QaryatalMukhan,
        UmmBab,
        AbuSamra,
        MarkazSawda,
    }
}
