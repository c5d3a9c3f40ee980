using System.Net.NetworkInformation;

namespace dravalio.schoolmaster.smhamsu
{
    public static class Class1
    {
        public static bool IsConnectedToInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>
        /// The subject as this dialog stores it, from the one-letter code that upload_jundamreg
        /// sends (the first letter of the stored subject); an unknown code comes back unchanged.
        /// </summary>
        public static string convert_tolongname(string code)
        {
            foreach (string subject in new[] { "국어", "수학", "안전", "자율", "동아", "봉사", "진로", "영어", "체육", "음악", "과학", "실과", "도덕", "미술", "사회", "창체" })
            {
                if (subject[0].ToString() == code)
                {
                    return subject;
                }
            }
            return code;
        }
    }
}
