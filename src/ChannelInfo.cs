using System;
using System.Runtime.Serialization;


namespace MelviRix.Data.Core                                     //채널 정보 클래스
{

    /// <summary>
    /// Per-channel settings serialized through DataContract; alarm settings are indexed by level
    /// minus one.
    /// </summary>
    [DataContract]
    public class ChannelInfo : ICloneable                           //하위 모든 클래스에 연결이 되어 있으며 자식 들은 이 부모 클래스에 담겨저 있는 값들을 물려 받는다
    { 
        #region Member..
        
        [DataMember]
        public Int32 no { get; set; }                               //Element 번호
        [DataMember]
        public Int32 type;                                          //Element 타입(아날로그, 디지털 등)
        [DataMember]
        public String unit;                                         //원시 단위
        [DataMember]
        public String tagNo;                                        //element 태그 넘버
        [DataMember]
        public String tagComment;                                   //element 태그 설명
        [DataMember]
        public Int32 decimalPoint;                                  //장비에서 보여지는 값
        [DataMember]
        public Int32 pad;
        [DataMember]
        public Double origMin;                                      //원시 값 최소값                   
        [DataMember]                                                                   
        public Double origMax;                                      //원시 값 최대값
        [DataMember]
        public Double min;                                          //element 값들의 최소값
        [DataMember]
        public Double max;                                          //element 값들의 최대값
        [DataMember]
        public Double rangeMin;                                     //range 최소값
        [DataMember]
        public Double rangeMax;                                     //range 최대값
        [DataMember]
        public Int16[] alarmTypes    = new Int16[AlarmHelper.NUM_Alarm];              //alarm 구분 변수  
        [DataMember]
        public Double[] alarmValues  = new Double[AlarmHelper.NUM_Alarm];             //alarm 설정되어 있는 값 

        #endregion // Member..

        #region Func..

        public ChannelInfo()
        {
            type = 0;
            no = 0;
            unit = "";
            tagNo = "";
            tagComment = "";
            decimalPoint = 0;
            origMin = 0.0;
            origMax = 0.0;
            min = 0.0;
            max = 0.0;
            rangeMin = 0.0;
            rangeMax = 0.0;

            for (Int32 n = 0; n < AlarmHelper.NUM_Alarm; n++)
            {
                alarmTypes[n] = 0;                                  //초기 값 0
                alarmValues[n] = 0.0;                               //초기 값 0
            }
        }

        /// <summary>
        /// Copies the alarm arrays element by element so the clone does not share them; the string
        /// fields are immutable and can be shared as they are. The pad field is not copied and
        /// keeps its default.
        /// </summary>
        public object Clone()
        {
            ChannelInfo clone  = new ChannelInfo();

            clone.type         = type;
            clone.no           = no;
            clone.unit         = unit;
            clone.tagNo        = tagNo;
            clone.tagComment   = tagComment;
            clone.decimalPoint = decimalPoint;
            clone.origMin      = origMin;
            clone.origMax      = origMax;
            clone.min          = min;
            clone.max          = max;
            clone.rangeMin     = rangeMin;
            clone.rangeMax     = rangeMax;

            for (Int32 n = 0; n < AlarmHelper.NUM_Alarm; n++)
            {
                clone.alarmTypes[n] = alarmTypes[n];
                clone.alarmValues[n] = alarmValues[n];
            }

            return clone;
        }

        #endregion // Func..
    }
}
