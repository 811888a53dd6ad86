/*
 * Deals a shuffled deck into seven tableau piles plus a stock and resets the per-game static
 * counters that Scene.Screen prints. Update adds frame time to GameTime while bo_start is set.
 * CheckTip logs one legal move when the auto-tip setting is on. Cards are the numbers 0 to 51: the
 * suit is card / 13 and the rank index is card % 13.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 牌局控制器：发牌与提示
/// </summary>
public class GameCtrl : MonoBehaviour
{
    public static GameCtrl instance;

    /// <summary>
    /// 牌局类型，0为新游戏
    /// </summary>
    public static int GameTypeID = 0;
    public static bool Bo_EasyGroup;
    /// <summary>
    /// 牌局是否在进行
    /// </summary>
    public static bool bo_start;
    public static int Step;
    /// <summary>
    /// 用时，单位秒
    /// </summary>
    public static float GameTime;
    public static int Score;
    public static int VegasScore;
    /// <summary>
    /// 每次翻牌的张数
    /// </summary>
    public static int Draw = 1;

    /// <summary>
    /// 七列牌，从下往上；牌为0到51，花色为牌/13，点数为牌%13+1
    /// </summary>
    public List<int>[] Piles = new List<int>[7];
    /// <summary>
    /// 每列背面朝上的张数
    /// </summary>
    public int[] FaceDown = new int[7];
    /// <summary>
    /// 牌堆
    /// </summary>
    public List<int> Stock = new List<int>();
    /// <summary>
    /// 每种花色已收到的点数
    /// </summary>
    public int[] Foundations = new int[4];

    static string[] Ranks = new string[] { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" };
    static string[] Suits = new string[] { "♠", "♥", "♣", "♦" };

    private void Awake()
    {
        // Stores the instance in Awake, which Unity runs before any Start, so DailyChallengeCtrl
        // can deal through it.
        instance = this;
    }

    private void Start()
    {
        DealCards(GameTypeID);
    }

    private void Update()
    {
        if (bo_start)
        {
            GameTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// 洗牌并发牌：七列分别1到7张，最上面一张翻开，其余进牌堆
    /// </summary>
    public void DealCards(int _type)
    {
        GameTypeID = _type;
        List<int> cards = new List<int>();
        for (int i = 0; i < 52; i++)
        {
            cards.Add(i);
        }
        for (int i = 51; i > 0; i--)
        {
            // Random.Range with ints excludes the maximum, so i + 1 lets a card stay in place.
            // This is a Fisher-Yates shuffle.
            int j = Random.Range(0, i + 1);
            int card = cards[i];
            cards[i] = cards[j];
            cards[j] = card;
        }
        string tops = "";
        for (int i = 0; i < 7; i++)
        {
            // Pile i takes the next i + 1 cards, so the piles hold 1 to 7 cards, 28 in all,
            // leaving 24 in the stock. Only the top card at index i is face up.
            Piles[i] = cards.GetRange(0, i + 1);
            cards.RemoveRange(0, i + 1);
            FaceDown[i] = i;
            tops += " " + CardName(Piles[i][i]);
        }
        Stock = cards;
        Foundations = new int[4];
        if (SetCtrl.ThreeCard)
        {
            Draw = 3;
        }
        else
        {
            Draw = 1;
        }
        Step = 0;
        GameTime = 0;
        Score = 0;
        // In cumulative Vegas mode the 52-point stake is subtracted from the running total;
        // otherwise the score restarts at -52.
        if (SetCtrl.VegasTotal)
        {
            VegasScore -= 52;
        }
        else
        {
            VegasScore = -52;
        }
        bo_start = true;
        DailyChallengeCtrl.Bo_Daily = false;
        Debug.Log("Deal:" + tops);
    }

    /// <summary>
    /// 自动提示打开时，找出一步可走的牌
    /// </summary>
    public void CheckTip()
    {
        if (SetCtrl.ShowTip)
        {
            Debug.Log("Tip: " + FindTip());
        }
    }

    string FindTip()
    {
        //能收的牌
        for (int i = 0; i < 7; i++)
        {
            if (Piles[i].Count > 0)
            {
                int card = Piles[i][Piles[i].Count - 1];
                // Foundations holds how many cards of each suit are already collected, so it
                // equals the next rank index needed. An ace (index 0) goes up when the count is 0.
                // The five of hearts, card 17, goes up when Foundations[1] is 4.
                if (card % 13 == Foundations[card / 13])
                {
                    return CardName(card) + " -> foundation";
                }
            }
        }
        //翻开的牌接到点数大一、颜色不同的牌上，K移到空列
        for (int i = 0; i < 7; i++)
        {
            // Tries only face-up cards, from the first face-up index up to the top of the pile.
            for (int k = FaceDown[i]; k < Piles[i].Count; k++)
            {
                int card = Piles[i][k];
                for (int j = 0; j < 7; j++)
                {
                    if (j == i)
                    {
                        continue;
                    }
                    if (Piles[j].Count == 0)
                    {
                        // A king, rank index 12, is suggested for an empty pile only when other
                        // cards lie under it. Moving a king that already sits at the bottom would
                        // change nothing.
                        if (card % 13 == 12 && k > 0)
                        {
                            return CardName(card) + " -> pile " + (j + 1);
                        }
                    }
                    else
                    {
                        int top = Piles[j][Piles[j].Count - 1];
                        // Suits 0 and 2 are black and 1 and 3 are red, so suit % 2 compares
                        // colours. For the nine of hearts (21) onto the ten of spades (9): 9 == 8
                        // + 1, and 0 differs from 1.
                        if (top % 13 == card % 13 + 1 && top / 13 % 2 != card / 13 % 2)
                        {
                            return CardName(card) + " -> pile " + (j + 1);
                        }
                    }
                }
            }
        }
        // When no pile move is found, the tip falls back to the stock.
        return "stock";
    }

    static string CardName(int _card)
    {
        // For example, 51 gives the king of diamonds.
        return Ranks[_card % 13] + Suits[_card / 13];
    }
}
