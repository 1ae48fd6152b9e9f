/*
 * Carries an account name, a HPwd string and an iteration count. The three-argument constructor
 * sets those and zeroes Authority and Created.
 */
namespace WebDataModule
{
	public class OvAccountParam
	{
		public string Account { get; set; }
		public string HPwd { get; set; }
		public int Iterations { get; set; }
		public long Authority { get; set; }
		public long Created { get; set; }

		public OvAccountParam()
		{
		}

		public OvAccountParam(string account, string hpwd, int iterations)
		{
			Account = account;
			HPwd = hpwd;
			Iterations = iterations;
			Authority = 0;
			Created = 0;
		}
	}
}
