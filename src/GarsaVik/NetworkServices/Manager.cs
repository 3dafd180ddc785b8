namespace GarsaVik.NetworkServices
{
		/// <summary>
		/// The network services manager; its one instance is made on first use.
		/// </summary>
		public class Manager
		{
				private static Manager mInstance;

				public static Manager pInstance
				{
						get
						{
								if (mInstance == null)
								{
										mInstance = new Manager();
								}
								return mInstance;
						}
				}
		}
}
