/*
 * Passed to the unzip callback before and after each file is written, with the entry name, target
 * path, whether the entry matched a filter and whether it has been written. Utility.unzip reads
 * MustUnzip and CancelUnzip back after each call.
 */
using System;

namespace Welmero.CoreFoundation
{
  public class UnzipEventArgs : System.EventArgs
  {
    private bool _mustUnzip = false;
    private bool _cancelUnzip = false;
    private string _sourcefile = "";
    private string _targetfile = "";
    private bool _unZiped = false;

    public UnzipEventArgs(string sourcefile, string targetfile, bool mustUnzip, bool unziped)
    {
      _sourcefile = sourcefile;
      _targetfile = targetfile;
      _mustUnzip = mustUnzip;
      _unZiped = unziped;
    }

    public bool MustUnzip
    {
      get { return _mustUnzip; }
    }

    public bool CancelUnzip
    {
      get { return _cancelUnzip; }
    }
  }
}
