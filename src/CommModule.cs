/*
 * Division that returns 0 when the divisor is exactly 0.0; Calc_Divide forwards to calcDiv.
 */
namespace OEUPDTSLS
{
    public static class CommModule
    {
        public static double calcDiv(double a, double b)
        {
            if (b == 0.0) return 0.0;
            return a / b;
        }

        public static double Calc_Divide(double a, double b)
        {
            return calcDiv(a, b);
        }
    }
}
