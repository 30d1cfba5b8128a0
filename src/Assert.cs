/*
 * Serializable data holders let Unity keep groups of numbers, flags, strings, vectors and scene
 * references (GameObjects, Transforms, AudioClips) as inspector fields, or pass them around as one
 * argument. Almost none of them has behaviour. Where a class declares constructors, the
 * parameterless one leaves every field at its default and the other copies its arguments into
 * fields. Pair<T> supplies the two fields that T2 inherits. The three structs at the end are plain
 * values, and two of them have a Clear method that resets them. F2 and the three structs are the
 * only types here without the [Serializable] mark.
 */
using System;
using Random = UnityEngine.Random;

using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class F3G2A1
{
	public float f1;
	public float f2;
	public float f3;
	public GameObject g1;
	public GameObject g2;
	public AudioClip a;

	public F3G2A1()
	{
	}

	/// <summary>
	/// Arguments are stored in the order the fields are declared (f1, f2, f3, then g1, g2 and a).
	/// No argument is checked, so null references are kept as given.
	/// </summary>
	public F3G2A1(float f1, float f2, float f3, GameObject g1, GameObject g2, AudioClip a)
	{
		this.f1 = f1;
		this.f2 = f2;
		this.f3 = f3;
		this.g1 = g1;
		this.g2 = g2;
		this.a = a;
	}
}

[Serializable]
public class F3G1T1A1
{
	public float f1;
	public float f2;
	public float f3;
	public GameObject g;
	public Transform t;
	public AudioClip a;

	public F3G1T1A1()
	{
	}

	public F3G1T1A1(float f1, float f2, float f3, GameObject g, Transform t, AudioClip a)
	{
		this.f1 = f1;
		this.f2 = f2;
		this.f3 = f3;
		this.g = g;
		this.t = t;
		this.a = a;
	}
}

/// <summary>
/// Same layout as F3G1T1A1 with a bool b added first, and b is also the constructor's first
/// argument.
/// </summary>
[Serializable]
public class B1F3G1T1A1
{
	public bool b;
	public float f1;
	public float f2;
	public float f3;
	public GameObject g;
	public Transform t;
	public AudioClip a;

	public B1F3G1T1A1()
	{
	}

	public B1F3G1T1A1(bool b, float f1, float f2, float f3, GameObject g, Transform t, AudioClip a)
	{
		this.b = b;
		this.f1 = f1;
		this.f2 = f2;
		this.f3 = f3;
		this.g = g;
		this.t = t;
		this.a = a;
	}
}

[Serializable]
public class I1F2S1
{
	public int i;
	public float f1;
	public float f2;
	/// <summary>
	/// Starts as string.Empty, so an instance built with the parameterless constructor never holds
	/// null here. The four-argument constructor overwrites it with its s argument, which may be
	/// null.
	/// </summary>
	public string sr = string.Empty;

	public I1F2S1()
	{
	}

	public I1F2S1(int i, float f1, float f2, string s)
	{
		this.i = i;
		this.f1 = f1;
		this.f2 = f2;
		this.sr = s;
	}
}

// 스킬 코드 스택 포인터(Trans, 특수효과 종류별, 발동 후 keep 타임, ID) 
[Serializable]
public class SpeInfo
{
	public Transform tOwner;	// 특수 효과의 주인(없을 수도 있음)
	public string strSpeTypeName;	// 특수효과 종류별 ID(대쉬중-"BONUS_MOVING", 무적-"SUPER")
	public float fKeepTime;	// 특수효과 발동 시작부터 KeepTime
	public int skillId;	// 스킬 ID (스킬에서 인식할때 사용)

	public SpeInfo()
	{
	}

	/// <summary>
	/// Arguments map in order to tOwner, strSpeTypeName, fKeepTime and skillId, with no check on
	/// any of them.
	/// </summary>
	public SpeInfo(Transform trans, string SpeTypeName, float time, int Id)
	{
		tOwner = trans;
		strSpeTypeName = SpeTypeName;
		fKeepTime = time;
		skillId = Id;
	}
}

[Serializable]
public class S2
{
	public string s1;
	public string s2;

	public S2()
	{
	}

	public S2(string s1, string s2)
	{
		this.s1 = s1;
		this.s2 = s2;
	}
}

/// <summary>
/// Declares no fields of its own: t1 and t2 come from Pair&lt;Transform&gt;, and the two-argument
/// constructor passes both transforms to Pair's constructor.
/// </summary>
[Serializable]
public class T2 : Pair<Transform>
{
	public T2()
	{
	}

	public T2(Transform t1, Transform t2) : base(t1, t2)
	{
	}
}

/// <summary>
/// T3 has only the parameterless constructor, so its three transforms are set directly or through
/// the inspector.
/// </summary>
[Serializable]
public class T3
{
	public Transform t1;
	public Transform t2;
	public Transform t3;

	public T3()
	{
	}
}

[Serializable]
public class B1F2
{
	public bool b;
	public float f1;
	public float f2;

	public B1F2()
	{
	}

	public B1F2(bool b, float f1, float f2)
	{
		this.b = b;
		this.f1 = f1;
		this.f2 = f2;
	}
}

[Serializable]
public class F4V1S1
{
	public float f1;
	public float f2;
	public float f3;
	public float f4;
	public Vector3 v;
	public string s = string.Empty;

	public F4V1S1()
	{
	}

	public F4V1S1(float f1, float f2, float f3, float f4, Vector3 v, string s)
	{
		this.f1 = f1;
		this.f2 = f2;
		this.f3 = f3;
		this.f4 = f4;
		this.v = v;
		this.s = s;
	}
}

/// <summary>
/// Without [Serializable], Unity does not serialize F2 when it is used as a field of a
/// MonoBehaviour or of another serializable class, so its values are not kept in scenes or prefabs.
/// </summary>
public class F2
{
	public float f1;
	public float f2;

	public F2()
	{
	}

	public F2(float f1, float f2)
	{
		this.f1 = f1;
		this.f2 = f2;
	}
}

/// <summary>
/// From here several holders declare no constructor. C# supplies a public parameterless one, and
/// the fields are set one by one.
/// </summary>
[Serializable]
public class B2
{
	public bool b1;
	public bool b2;
}

[Serializable]
public class F1B1
{
	public float f;
	public bool b;
}

[Serializable]
public class F1S1
{
	public float f;
	public string s;
}

[Serializable]
public class F2E1G2A1
{
	public float f1;
	public float f2;
	/// <summary>
	/// As an enum field, e defaults to the underlying value 0 until set.
	/// </summary>
	public ParticleSpaceType e;
	public GameObject g1;
	public GameObject g2;
	public AudioClip a;
}

[Serializable]
public class F2G2A1
{
	public float f1;
	public float f2;
	public GameObject g1;
	public GameObject g2;
	public AudioClip a;
}

[Serializable]
public class F4
{
	public float f1;
	public float f2;
	public float f3;
	public float f4;
}

[Serializable]
public class I1B1
{
	public int i;
	public bool b;
}

[Serializable]
public class I1E1F3G2A1
{
	public int i;
	public ParticleSpaceType e;
	public float f1;
	public float f2;
	public float f3;
	public GameObject g1;
	public GameObject g2;
	public AudioClip a;

	public I1E1F3G2A1()
	{
	}

	public I1E1F3G2A1(int i, ParticleSpaceType e, float f1, float f2, float f3, GameObject g1, GameObject g2, AudioClip a)
	{
		this.i = i;
		this.e = e;
		this.f1 = f1;
		this.f2 = f2;
		this.f3 = f3;
		this.g1 = g1;
		this.g2 = g2;
		this.a = a;
	}
}

[Serializable]
public class I1E1G1A1
{
	public int i;
	/// <summary>
	/// Unlike the e fields of the neighbouring holders, eType is a SkillType rather than a
	/// ParticleSpaceType.
	/// </summary>
	public SkillType eType;
	public GameObject g;
	public AudioClip a;
}

[Serializable]
public class I1F1G2
{
	public int i;
	public float f;
	public GameObject g1;
	public GameObject g2;
}

[Serializable]
public class I1F1G2A1
{
	public int i;
	public float f;
	public GameObject g1;
	public GameObject g2;
	public AudioClip a;
}

[Serializable]
public class I1F1Skill1
{
	public int i;
	public float f;
	public SkillInfo info;

	public I1F1Skill1()
	{
	}

	public I1F1Skill1(int i, float f, SkillInfo info)
	{
		this.i = i;
		this.f = f;
		this.info = info;
	}
}

[Serializable]
public class I1F2
{
	public int i;
	public float f1;
	public float f2;

	public I1F2()
	{
	}

	public I1F2(int i, float f1, float f2)
	{
		this.i = i;
		this.f1 = f1;
		this.f2 = f2;
	}
}

[Serializable]
public class I1F2G2B1
{
	public int i;
	public float f1;
	public float f2;
	public GameObject g1;
	public GameObject g2;
	public bool b1;

	public I1F2G2B1()
	{
	}

	public I1F2G2B1(int i, float f1, float f2, GameObject g1, GameObject g2, bool b1)
	{
		this.i = i;
		this.f1 = f1;
		this.f2 = f2;
		this.g1 = g1;
		this.g2 = g2;
		this.b1 = b1;
	}
}

[Serializable]
public class I1F2G4A2
{
	public int i;
	public float f1;
	public float f2;
	public GameObject g1;
	public GameObject g2;
	public GameObject g3;
	public GameObject g4;
	public AudioClip a1;
	public AudioClip a2;
}

[Serializable]
public class I1F2V1
{
	public int i;
	public float f1;
	public float f2;
	/// <summary>
	/// pos is a Vector3, so it defaults to Vector3.zero rather than null.
	/// </summary>
	public Vector3 pos;
}

[Serializable]
public class I1F3G2A1
{
	public int i;
	public float f1;
	public float f2;
	public float f3;
	public GameObject g1;
	public GameObject g2;
	public AudioClip a;
}

[Serializable]
public class I1F3G3A1
{
	public int i;
	public float f1;
	public float f2;
	public float f3;
	public GameObject g1;
	public GameObject g2;
	public GameObject g3;
	public AudioClip a;

	public I1F3G3A1()
	{
	}

	public I1F3G3A1(int i, float f1, float f2, float f3, GameObject g1, GameObject g2, GameObject g3, AudioClip a)
	{
		this.i = i;
		this.f1 = f1;
		this.f2 = f2;
		this.f3 = f3;
		this.g1 = g1;
		this.g2 = g2;
		this.g3 = g3;
		this.a = a;
	}
}

[Serializable]
public class I1F4
{
	public int i;
	public float f1;
	public float f2;
	public float f3;
	public float f4;

	public I1F4()
	{
	}

	public I1F4(int i, float f1, float f2, float f3, float f4)
	{
		this.i = i;
		this.f1 = f1;
		this.f2 = f2;
		this.f3 = f3;
		this.f4 = f4;
	}
}

[Serializable]
public class I2
{
	public int i1;
	public int i2;

	public I2()
	{
	}

	public I2(int i1, int i2)
	{
		this.i1 = i1;
		this.i2 = i2;
	}
}

[Serializable]
public class I2B1
{
	public int i1;
	public int i2;
	public bool b;
}

[Serializable]
public class I2F1
{
	public int i1;
	public int i2;
	public float f;
}

[Serializable]
public class I2F1G4A2
{
	public int i;
	public int i2;
	public float f;
	public GameObject g1;
	public GameObject g2;
	public GameObject g3;
	public GameObject g4;
	public AudioClip a1;
	public AudioClip a2;
}

[Serializable]
public class I2F3
{
	public int i1;
	public int i2;
	public float f1;
	public float f2;
	public float f3;
}

[Serializable]
public class I2F3G3A1V2
{
	public int i1;
	public int i2;
	public float f1;
	public float f2;
	public float f3;
	public GameObject g1;
	public GameObject g2;
	public GameObject g3;
	public AudioClip a;
	/// <summary>
	/// vEp and vEp2 are value-type vectors that start at Vector3.zero, while the GameObject and
	/// AudioClip fields above them start as null.
	/// </summary>
	public Vector3 vEp;
	public Vector3 vEp2;
}

[Serializable]
public class I2G2
{
	public int i1;
	public int i2;
	public GameObject g1;
	public GameObject g2;

	public I2G2()
	{
	}

	public I2G2(int i1, int i2, GameObject g1, GameObject g2)
	{
		this.i1 = i1;
		this.i2 = i2;
		this.g1 = g1;
		this.g2 = g2;
	}
}

[Serializable]
public class I3
{
	public int i1;
	public int i2;
	public int i3;

	public I3()
	{
	}

	public I3(int i1, int i2, int i3)
	{
		this.i1 = i1;
		this.i2 = i2;
		this.i3 = i3;
	}
}

[Serializable]
public class I3B1
{
	public int i1;
	public int i2;
	public int i3;
	public bool b;
}

[Serializable]
public class I3F2
{
	public int i1;
	public int i2;
	public int i3;
	public float f;
	public float f2;
}

[Serializable]
public class I3F2G3A1
{
	public int i1;
	public int i2;
	public int i3;
	public float f1;
	public float f2;
	public GameObject g1;
	public GameObject g2;
	public GameObject g3;
	public AudioClip a;

	public I3F2G3A1()
	{
	}

	public I3F2G3A1(int i1, int i2, int i3, float f1, float f2, GameObject g1, GameObject g2, GameObject g3, AudioClip a)
	{
		this.i1 = i1;
		this.i2 = i2;
		this.i3 = i3;
		this.f1 = f1;
		this.f2 = f2;
		this.g1 = g1;
		this.g2 = g2;
		this.g3 = g3;
		this.a = a;
	}
}

/// <summary>
/// Generic holder for two values of one type. T has no constraint, so the parameterless constructor
/// leaves t1 and t2 at default(T): null for reference types and zero for numbers.
/// </summary>
[Serializable]
public class Pair<T>
{
	public T t1;
	public T t2;

	public Pair()
	{
	}

	public Pair(T t1, T t2)
	{
		this.t1 = t1;
		this.t2 = t2;
	}
}

// 여러번의 데미지 처리를 위한 정보
[Serializable]
public class multiColl
{
	public int iSFrame;	// 시작 프레임
	public int iEFrame;

	public multiColl()
	{
	}

	/// <summary>
	/// iS goes to iSFrame and iE to iEFrame; no ordering between the two is enforced here.
	/// </summary>
	public multiColl(int iS, int iE)
	{
		iSFrame = iS;
		iEFrame = iE;
	}
}

// 광역 회오리, 블랙홀 같은 정보 카운팅을 위한 정보
[Serializable]
public class multiInfo
{
	public float fRadius;
	public GameObject Coll;
	public GameObject Pos;

	public multiInfo()
	{
	}

	/// <summary>
	/// Takes the radius as an int, which is widened to float on assignment. Passing 3 stores 3.0f,
	/// so a fractional radius must be written to fRadius directly.
	/// </summary>
	public multiInfo(int f, GameObject g, GameObject g2)
	{
		fRadius = f;
		Coll = g;
		Pos = g2;
	}
}

// 원거리 공격에 사용
[Serializable]
public class cGroundTarget
{
	// 시간과 전조 먼저 주고 다음 범위붙는다.
	public int iReadFrame;	// 전조 프레임
	public int iBlowFrame;	// 폭파 프레임
	public float fRadius;	// 범위 원의 반지름
	public GroundTarget eGroundPos;	// 폭파 위치
	public GameObject gReadEffect;	// 전조 이펙트
	public GameObject gBlowEffect;	// 폭파 이펙트
	public AudioClip acReadSound;	// 전조 사운드
	public AudioClip acBlowSound;	// 폭파 사운드

	public cGroundTarget()
	{
	}

	/// <summary>
	/// fRadius is not a parameter, so after this constructor it stays 0 until assigned. The seven
	/// arguments fill the frame, position, effect and sound fields.
	/// </summary>
	public cGroundTarget(int readFrame, int blowFrame, GroundTarget pos,
	                     GameObject readEffect, GameObject blowEffect, AudioClip readSound, AudioClip blowSound)
	{
		this.iReadFrame = readFrame;
		this.iBlowFrame = blowFrame;
		this.eGroundPos = pos;
		this.gReadEffect = readEffect;
		this.gBlowEffect = blowEffect;
		this.acReadSound = readSound;
		this.acBlowSound = blowSound;
	}
}

// 최초 설정시 서버 검증용 뼈대 저장용
[Serializable]
public class List2T1
{
	public List<Transform> t1;	// 왼발 위치
	public List<Transform> t2;	// 오른발 위치

	/// <summary>
	/// Both lists are created here, so an instance built by this constructor can be added to at
	/// once without a null check.
	/// </summary>
	public List2T1()
	{
		t1 = new List<Transform>();
		t2 = new List<Transform>();
	}
}

[Serializable]
public class cTransPoint
{
	// 서버 파티클용 위치 체크
	public ActorType acType;	// 액터 타입(몬스터, 보스, 몹)
	public PvpActorType pvpAcType;
	public bool bAlive;	// 몹만 사용(위치가 저장되어있는데 죽은건지 확인용)
	public bool bCri = false;	// 무기 궤적용 2포인트 수집시 두번째 수집은 궤적 그릴것인지??

	public cTransPoint()
	{
	}
}

// 스킬별 필요한 파티클, 사운드, 채크에 사용됨
[Serializable]
public class FxSoundSet
{
	public float fFrame;	// 동작 프레임
	public float fVolme;	// 사운드 볼륨	(사운드 부분에서 복사됨[Source Dmg Range])
	public ParticleSpaceType ePosType;
	public GameObject gEffect;	// 이펙트 프리팹
	public GameObject gPos;	// 이펙트 위치(로컬 위치)
	public AudioClip gAudio;	// 사운드 클립

	public FxSoundSet()
	{
	}

	/// <summary>
	/// Copies all six arguments into the fields in declaration order.
	/// </summary>
	public FxSoundSet(float frame, float volme, ParticleSpaceType posType, GameObject effect, GameObject pos, AudioClip audio)
	{
		this.fFrame = frame;
		this.fVolme = volme;
		this.ePosType = posType;
		this.gEffect = effect;
		this.gPos = pos;
		this.gAudio = audio;
	}
}

// 캐릭터 트랜스폼에 타임 온리 수식관계 지정을 위한 데이타 보관용
[Serializable]
public class cTransformTarget
{
	public int iTableId;
	public GameObject gTrans;

	public cTransformTarget()
	{
	}

	public cTransformTarget(int id, GameObject Trans)
	{
		this.iTableId = id;
		this.gTrans = Trans;
	}
}

// 소환수 데이타 보관용
[Serializable]
public class cSummonsMon
{
	public int nIndex;
	public int nTblId;
	public int nLevel;
	public GameObject gMonsterObj;

	public cSummonsMon()
	{
	}

	/// <summary>
	/// index, tblId, level and obj map in that order to nIndex, nTblId, nLevel and gMonsterObj.
	/// </summary>
	public cSummonsMon(int index, int tblId, int level, GameObject obj)
	{
		nIndex = index;
		nTblId = tblId;
		nLevel = level;
		gMonsterObj = obj;
	}
}


[Serializable]
public class cCamaraShakeInfo
{
	public int nCamaraKind;
	public bool bShakeLoop;
	public float fStartTime;
	public float f2;

	public cCamaraShakeInfo()
	{
	}

	/// <summary>
	/// The time argument is stored in fStartTime and loop in bShakeLoop, while f2 keeps its name.
	/// </summary>
	public cCamaraShakeInfo(int kind, bool loop, float time,  float f2)
	{
		this.nCamaraKind = kind;
		this.bShakeLoop = loop;
		this.fStartTime = time;
		this.f2 = f2;
	}
}

/// <summary>
/// Because this is a struct, assigning or passing an EvadeSetting copies its three ints; the
/// constructor assigns all three.
/// </summary>
public struct EvadeSetting
{
	public int	iHp;
	public int	iAttackPoint;
	public int	iLevel;

	public EvadeSetting(int hp, int attackPoint, int level)
	{
		iHp = hp;
		iAttackPoint = attackPoint;
		iLevel = level;
	}
}

public struct EffectSound
{
	public float		fStartTime;
	public GameObject	gEffect;
	public string		srEffectPos;
	public AudioClip	acSound;

	/// <summary>
	/// Resets every field to its empty state. srEffectPos becomes string.Empty rather than null, so
	/// it can still be read as a string afterwards. Because EffectSound is a struct, calling Clear
	/// on a copy leaves the original unchanged.
	/// </summary>
	public void	Clear()
	{
		fStartTime			= 0.0f;
		gEffect				= null;
		srEffectPos			= string.Empty;
		acSound				= null;
	}
}

public struct RandomMonInfo
{
	public int nRandomMonTblid;
	/// <summary>
	/// byStep is a byte, so it holds values from 0 to 255.
	/// </summary>
	public byte byStep;

	/// <summary>
	/// Sets both fields back to 0, the same values a new default RandomMonInfo has.
	/// </summary>
	public void	Clear()
	{
		nRandomMonTblid = 0;
		this.byStep	= 0;
	}
}
