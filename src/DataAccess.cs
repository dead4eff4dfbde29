/*
 * Holds two shared request clients: DataRequest is assigned from outside, while DataRequestNew is
 * built lazily on first read from the ServiceControl.Url application resource.
 */
using System.Windows;
using Common;

namespace SMS.Base
{
    public class DataAccess
    {
        public static DataRequest DataRequest { get; set; }

        static DataRequestNew _dataRequestNew;

        public static DataRequestNew DataRequestNew
        {
            get
            {
                if (_dataRequestNew == null)
                {
                    _dataRequestNew = new DataRequestNew((Application.Current.FindResource("ServiceControl.Url") as string));
                }
                return _dataRequestNew;
            }
        }
    }
}
