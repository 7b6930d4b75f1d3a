/*
 * Carries a media URL and a play duration as event data; the parameterless constructor starts with
 * an empty URL and zero duration, and both values can be changed later through the properties.
 */
using System;

namespace quameVik.Components
{
    public class MediaPlayTimeEventArgs : EventArgs
    {
        private string _playUrl;

        public string PlayUrl
        {
            get { return _playUrl; }
            set { _playUrl = value; }
        }

        private double _playDuration;

        public double PlayDuration
        {
            get { return _playDuration; }
            set { _playDuration = value; }
        }

    
        public MediaPlayTimeEventArgs() 
        {
            _playUrl = "";
            _playDuration = 0;
        }

        public MediaPlayTimeEventArgs(string playUrl, double playDuration) {

            _playUrl = playUrl;
            _playDuration = playDuration;
        }

    }
}
