// Written from its caller (AutoTuning): steps through the k-of-n combinations of the variables.
namespace Sytebex.BusinessLogic.Tuning
{
    /// <summary>
    /// CombSet[1..k] holds the current combination as 1-based positions in rising order, starting
    /// with 1, 2, ..., k; NextCombin moves to the next one in lexicographic order and sets Finished
    /// after the last.
    /// </summary>
    public class TCombinator
    {
        private readonly int n;
        private readonly int k;

        public TCombinator(int n, int k)
        {
            this.n = n;
            this.k = k;
            CombSet = new int[k + 1];
            for (int i = 1; i <= k; i++)
                CombSet[i] = i;
            Finished = k > n;
        }

        public int[] CombSet { get; private set; }

        public bool Finished { get; private set; }

        public void NextCombin()
        {
            int i = k;
            while (i >= 1 && CombSet[i] == n - k + i)
                i--;
            if (i < 1)
            {
                Finished = true;
                return;
            }
            CombSet[i]++;
            for (int j = i + 1; j <= k; j++)
                CombSet[j] = CombSet[j - 1] + 1;
        }
    }
}
