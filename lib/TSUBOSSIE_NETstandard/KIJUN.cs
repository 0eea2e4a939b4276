/*
 * Computes basal metabolic rate as body weight times the per-kilogram reference value, for example
 * 50 kg × 22.1 = 1105 kcal/day.
 */
namespace TSUBOSSIE_NETstandard
{
    /// <summary>
    /// 食事摂取基準の計算（表を使わないもの）
    /// </summary>
    public static class KIJUN
    {
        public static class KCAL
        {
            //基礎代謝量（kcal/日）＝体重（kg）×基礎代謝基準値（kcal/kg/日）
            public static double ZOKUSEItoBMS(string zokusei, double age, double weight_kg, double BMSbase)
            {
                return weight_kg * BMSbase;
            }
        }
    }
}
