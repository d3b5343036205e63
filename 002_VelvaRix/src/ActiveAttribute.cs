/*
 * Custom attribute carrying one boolean flag, set by the constructor, changeable through IsActive.
 */
using System;

namespace VelvaRix
{
  class ActiveAttribute : Attribute
  {
    private bool _isActive;
    public bool IsActive
    {
      get { return _isActive; }
      set { _isActive = value; }
    }

    public ActiveAttribute(bool active)
    {
      _isActive = active;
    }
  }
}
