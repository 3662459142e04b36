/*
 * Runs one round of the game. Awake publishes the component through the static ins and prepares
 * nameCreater, and Start opens the title scene. GameReady shuffles spawn points and colours, hides
 * and resets every player, then starts InitPlayer to bring the players back one by one with names
 * and colours. GameStart sets the static isStart flag that the trigger scripts check before an
 * attack counts, and CheckSuccess reports when enough opponents are out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SJGameCtrl : MonoBehaviour
{
	public static SJGameCtrl ins = null;
	public static bool isStart = false;

	public NameCreater nameCreater;
	public List<SJPlayer> players;
	public List<Color> Colors;
	public List<Transform> transforms;

	void Awake()
	{
		ins = this;
		nameCreater.Init();
	}

    // Start is called before the first frame update
    void Start()
    {
        SceneManager.instance.OpenScene(SceneManager.SceneName.Title);
    }

    public void GameReady() {
        //char index随机
        transforms = randomList(transforms);
        Colors = randomList(Colors);
        for (int i = 0; i < players.Count; i++)
        {
            players[i].gameObject.SetActive(false);
            players[i].transform.eulerAngles = Vector3.zero;
            players[i].RoleTran.eulerAngles = Vector3.zero;
            // Clearing velocity and rotation stops a player from carrying motion from the last
            // round into its new spawn point.
            players[i].PlayerRig.velocity = Vector3.zero;
            players[i].transform.position = transforms[i].position;
            
        }
        StartCoroutine(InitPlayer());
    }

    public void GameStart() {
        isStart = true;
    }

	IEnumerator InitPlayer() {
		// Player 0 takes the separate player name, so names[i - 1] must hold at least
		// players.Count - 1 entries.
		List<string> names = NameCreater.GetName(9, 4);

		yield return new WaitForSeconds(0.1f);
		for (int i = 0; i < players.Count; i++)
		{
			// Random waits of 0.1 to 0.3 seconds stagger the players appearing one after another.
			yield return new WaitForSeconds(Random.Range(0.1f, 0.3f));

			//char 初始化需要随机
			if (i == 0)
				players[i].Init(NameCreater.GetPlayerName(), Colors[0]);
				else
					players[i].Init(names[i - 1], Colors[i]);
			
			players[i].gameObject.SetActive(true);
		}
	}

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            TJApp.Quit();
        }
    }

    public List<Transform> randomList(List<Transform> source) {
		List<Transform> remaining = new List<Transform>();
		// Copies the source so the caller's list stays unchanged. Each pass then moves a random
		// remaining item into newList, which gives a uniform shuffle.
		for (int i = 0; i < source.Count; i++)
		{
			remaining.Add(source[i]);
		}
		//创建一个新的列表用来存放随机数
		List<Transform> newList = new List<Transform>();
		do
		{
			int index = Random.Range(0, remaining.Count);
			//将随机到的值插入新建的列表
			newList.Add(remaining[index]);
			//删除原来列表相对应的下标值
			remaining.RemoveAt(index);

		} while (remaining.Count > 0);
        return newList;
    }

	public List<Color> randomList(List<Color> source)
	{
		List<Color> remaining = new List<Color>();
		for (int i = 0; i < source.Count; i++)
		{
			remaining.Add(source[i]);
		}
		//创建一个新的列表用来存放随机数
		List<Color> newList = new List<Color>();
		do
		{
			int index = Random.Range(0, remaining.Count);
			//将随机到的值插入新建的列表
			newList.Add(remaining[index]);
			//删除原来列表相对应的下标值
			remaining.RemoveAt(index);

		} while (remaining.Count > 0);
		return newList;
	}

	public bool CheckSuccess() {
		int outCount = 0;
		for (int i = 0; i < players.Count; i++)
		{
			// An opponent counts as out while its GameObject is inactive in the hierarchy, and the
			// result is true only when exactly nine are out.
			if (players[i].isOpponent && players[i].gameObject.activeInHierarchy == false)
			{
				outCount++;
			}
		}
		return outCount == 9;
	}
}
